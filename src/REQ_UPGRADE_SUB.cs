using System;

/// <summary>
/// Upgrade request for a sub ship: upgrade_id is the level asked for.
/// </summary>
[Serializable]
public class REQ_UPGRADE_SUB
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int flight_idx;
	[QHash]
	public int upgrade_id;
}

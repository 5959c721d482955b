using System;

/// <summary>
/// Request to upgrade a sub ship straight to its maximum level.
/// </summary>
[Serializable]
public class REQ_UPGRADE_SUB_MAX
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int flight_idx;
}

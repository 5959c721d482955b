using System;

/// <summary>
/// Upgrade request for a main ship's part: upgrade_type is the part (weapon, ability, bomb) and
/// upgrade_id the level asked for.
/// </summary>
[Serializable]
public class REQ_UPGRADE_MAIN
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int flight_idx;
	public int upgrade_type;
	[QHash]
	public int upgrade_id;
}

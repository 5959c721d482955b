using System;

/// <summary>
/// Request to buy (unlock) a sub ship.
/// </summary>
[Serializable]
public class REQ_UNLOCK_SUB
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int flight_idx;
}

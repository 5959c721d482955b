using System;

/// <summary>
/// Request to buy (unlock) a main ship.
/// </summary>
[Serializable]
public class REQ_UNLOCK_MAIN
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int flight_idx;
}

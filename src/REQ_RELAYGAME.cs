using System;

/// <summary>
/// Continue request: what the continue cost (core or crystal) and in which mode.
/// </summary>
[Serializable]
public class REQ_RELAYGAME
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int Core;
	[QHash]
	public int crystal;
	public int mode;
}

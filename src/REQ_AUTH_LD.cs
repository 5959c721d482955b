using System;

/// <summary>
/// Login request: the user and the device it comes from.
/// </summary>
[Serializable]
public class REQ_AUTH_LD
{
	[QHash]
	public string userid;
	[QHash]
	public string devicename;
	public string osinfo;
	public string macaddr;
	[QHash]
	public string playerKey;
}

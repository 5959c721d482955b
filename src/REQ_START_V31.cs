using System;

/// <summary>
/// Start request: the ships flown, the mode and its level, and the story stage.
/// </summary>
[Serializable]
public class REQ_START_V31
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	[QHash]
	public int main;
	[QHash]
	public int sub;
	public int mode;
	public int modelevel;
	public int stage;
}

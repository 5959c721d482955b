using UnityEngine;

/// <summary>
/// Keeps the state of the run's finish request: how often it failed and the last error.
/// </summary>
public class QFinishPacketUtil
{
	static QFinishPacketUtil m_Instance = null;

	public static QFinishPacketUtil Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new QFinishPacketUtil();
			}
			return m_Instance;
		}
	}

	public int FailCount;
	public string LastErrorCode = string.Empty;

	/// <summary>
	/// Forgets the failures once the finish went through; with resetRun the run's taken parts
	/// are cleared too.
	/// </summary>
	public void ClearInfo(bool resetRun)
	{
		FailCount = 0;
		LastErrorCode = string.Empty;
		if (resetRun)
		{
			Global.PlayerInfo.GameInfo.GetTakePartsList().Clear();
		}
	}

	public void OnResFinishFailed(string code, string error)
	{
		FailCount++;
		LastErrorCode = code;
		Debug.LogWarning("Finish request failed: " + code + " " + error);
	}
}

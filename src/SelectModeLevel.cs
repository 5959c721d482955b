using UnityEngine;

/// <summary>
/// The mode and level choice before a sortie: it keeps the start request until the player (or
/// the story intro) picks where to start.
/// </summary>
public class SelectModeLevel : MonoBehaviour
{
	public EventStartAndReady m_EventStartAndReady;

	REQ_START_V31 m_Request;

	public void ShowSelectModeLevelPanel(REQ_START_V31 data)
	{
		m_Request = data;
		NGUITools.SetActive(gameObject, true);
	}

	/// <summary>
	/// Starts the kept request at a story stage (1-based).
	/// </summary>
	public void OnWarpStart(int stage)
	{
		Global.PlayerInfo.nCurrentSelectStoryStageID = stage;
		if (m_Request == null)
		{
			return;
		}
		m_Request.stage = stage;
		gameObject.SetActive(false);
		m_EventStartAndReady.ChooseGameStart(m_Request);
	}
}

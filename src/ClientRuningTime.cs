using UnityEngine;

/// <summary>
/// How long the client has run since the last reset; after a play runs too long the player is
/// sent back to log in again.
/// </summary>
public class ClientRuningTime
{
	float m_StartTime = 0.0f;

	public float RunningSeconds
	{
		get { return Time.realtimeSinceStartup - m_StartTime; }
	}

	public void Reset()
	{
		m_StartTime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Answer to the long-play message: back to the login scene.
	/// </summary>
	public void OnMsgRev(bool isOk)
	{
		QUseNetworkHelper.Get.InitLoginScene();
		Application.LoadLevel("LoginScene");
	}
}

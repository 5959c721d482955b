using UnityEngine;

/// <summary>
/// A warp panel button: a click sends the kept start request.
/// </summary>
public class LobbyWarpModeEventHandler : MonoBehaviour
{
	REQ_START_V31 m_Request;

	public void SetREQ_START(REQ_START_V31 data)
	{
		m_Request = data;
	}

	void OnClick()
	{
		if (m_Request != null)
		{
			QUseNetworkHelper.Get.SendStart(m_Request);
		}
	}
}

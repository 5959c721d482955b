using System;
using LitJson;

/// <summary>
/// The in-game requests: each goes out through the network layer and its answer reaches the
/// success or the failure callback.
/// </summary>
public class NetPlayManager
{
	static NetPlayManager m_Instance = null;

	public static NetPlayManager Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new NetPlayManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Sends the run's finish; a failure passes the result code and the server's message.
	/// </summary>
	public void RequestFinishWarp(REQ_FINISH_V31 request, Action<RES_FINISHWARP> onSuccess, Action<string, string> onFail)
	{
		JsonData answer = QUseNetworkHelper.Get.Send("FINISH_WARP", request);
		int code = (int)answer["ResultCode"];
		if (code != 0)
		{
			onFail(code.ToString(), answer.ContainsKey("Message") ? (string)answer["Message"] : string.Empty);
			return;
		}
		onSuccess(JsonMapper.ToObject<RES_FINISHWARP>(answer.ToJson()));
	}
}

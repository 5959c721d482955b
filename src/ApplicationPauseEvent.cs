using UnityEngine;

public class ApplicationPauseEvent : MonoBehaviour {

	
	/// <summary>
	/// On pause, the network waiting overlay is forced closed so it is not left up on resume.
	/// </summary>
	void OnApplicationPause(bool focus)
	{
		// 15/04/29 : 네트웍 통신 중 백그라운드 진입시 로딩 무한 방지
		if(!focus) {
			WaitNetworkMgr.Get.HideForce();
		}
	}
}

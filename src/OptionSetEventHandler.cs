using UnityEngine;

public class OptionSetEventHandler : MonoBehaviour
{
	// Popup이 생성될 타겟 프리팹
	public GameObject setup = null;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnClick()
	{
		// With no popup target assigned, clicks do nothing.
		if (setup != null)
		{
			// 기존 프리팹 활성화 처리
			NGUITools.SetActive(setup, true);
			
			// 셋업 팝업창 출력 처리
			setup.SendMessage ("ShowSetupPanel");
		}
	}
}

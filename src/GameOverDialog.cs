using UnityEngine;

/// <summary>
/// Hidden at start; showing it records the current ship as used.
/// </summary>
public class GameOverDialog : MonoBehaviour {
	
	/// <summary>
	/// 결과창
	/// </summary>
	public UIPanel targetPanel;
	
	// Use this for initialization
	void Start () {
		targetPanel.gameObject.SetActiveRecursively(false);
		targetPanel.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnShowDialog()
	{
		targetPanel.gameObject.SetActiveRecursively(true);
		targetPanel.enabled = true;
		
		// The used ship list decides whether ShowContinueDialog keeps its button.
		Global.PlayerInfo.GameInfo.UsedMainShip.Add(Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType);
	}
}

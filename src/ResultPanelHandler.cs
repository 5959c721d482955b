using UnityEngine;

/// <summary>
/// The in-game result panel: the game-over text, and the panel listing the parts taken in the
/// run.
/// </summary>
public class ResultPanelHandler : MonoBehaviour
{
	public UILabel TitleLabel;
	public GameObject PartsPanel;
	public UILabel PartsCountLabel;
	public string GameOverText = "GAME OVER";

	void ShowGameOverText()
	{
		NGUITools.SetActive(gameObject, true);
		TitleLabel.text = GameOverText;
	}

	public void GetPartsPanelPop()
	{
		NGUITools.SetActive(PartsPanel, true);
		PartsCountLabel.text = Global.PlayerInfo.GameInfo.GetTakePartsList().Count.ToString();
	}
}

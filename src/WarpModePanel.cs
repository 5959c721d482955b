using UnityEngine;

/// <summary>
/// The warp offer: start further on with a ticket, shown with the best score and the tickets held.
/// </summary>
public class WarpModePanel : MonoBehaviour
{
	public UILabel BestScoreLabel;
	public UILabel TicketLabel;

	public void SetWarpModePanelData()
	{
		BestScoreLabel.text = Global.UtilFunction.AddComaString(Global.PlayerInfo.playerBestContinueInfo.score.GetSafty());
		TicketLabel.text = Global.PlayerInfo.GameTicket.Quantity.ToString();
	}
}

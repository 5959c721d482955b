using UnityEngine;

/// <summary>
/// The lobby's bottom menu: shows the player's core, crystal and game tickets (stars), and opens
/// their shops.
/// </summary>
public class CommonBottomMenu : MonoBehaviour
{
	public enum EventType
	{
		Event_CoreBuy,
		Event_StarBuy,
	}

	public GameObject CoreBuyPanel;
	public GameObject StarBuyPanel;
	public UILabel CoreLabel;
	public UILabel CrystalLabel;
	public UILabel StarLabel;

	public void UpdateStar(int count)
	{
		if (StarLabel != null)
		{
			StarLabel.text = count.ToString();
		}
	}

	/// <summary>
	/// Shows the player's current money.
	/// </summary>
	public void UpdateInfo()
	{
		if (CoreLabel != null)
		{
			CoreLabel.text = Global.UtilFunction.AddComaString(Global.PlayerInfo.Core);
		}
		if (CrystalLabel != null)
		{
			CrystalLabel.text = Global.UtilFunction.AddComaString(Global.PlayerInfo.Crystal);
		}
	}

	/// <summary>
	/// Opens the shop for core or for stars.
	/// </summary>
	public void OnClickEvent(EventType type)
	{
		NGUITools.SetActive(type == EventType.Event_CoreBuy ? CoreBuyPanel : StarBuyPanel, true);
	}
}

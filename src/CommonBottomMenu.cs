using UnityEngine;

/// <summary>
/// The lobby's bottom menu: shows the player's core, crystal and game tickets (stars).
/// </summary>
public class CommonBottomMenu : MonoBehaviour
{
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
}

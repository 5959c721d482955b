using UnityEngine;

/// <summary>
/// The Hell stage clear panel: shows the level just cleared.
/// </summary>
public class HellStageClear : MonoBehaviour
{
	public UILabel ClearLevelLabel;

	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
		if (ClearLevelLabel != null)
		{
			ClearLevelLabel.text = Global.PlayerInfo.HellModeCurrentLevel.ToString();
		}
	}
}

using UnityEngine;

/// <summary>
/// The sub ship's class upgrade (step-up) section: the sub it becomes and the price.
/// </summary>
public class ClassUpgradePanel : MonoBehaviour
{
	public GameObject ClassUpgradeRoot;
	public UILabel NextSubLabel;
	public UILabel PriceLabel;

	bool IsVisible = false;

	public bool _IsVisible
	{
		get { return IsVisible; }
		set
		{
			IsVisible = value;
			NGUITools.SetActive(ClassUpgradeRoot, value);
			if (value)
			{
				UpdateUpgradeItem();
			}
		}
	}

	/// <summary>
	/// Shows the current sub's step-up target and price; empty when it has none.
	/// </summary>
	public void UpdateUpgradeItem()
	{
		SubShipInfo sub = Global.PlayerInfo.CurrentSub;
		QDataSubAbility next = sub != null ? QGameDataMgr.Get.FindSubAbilityData(sub.Detail.StepUpSub) : null;
		NextSubLabel.text = next != null ? next.SubName : string.Empty;
		PriceLabel.text = next != null ? Global.UtilFunction.AddComaString(sub.Detail.StepUpPrice) : string.Empty;
	}
}

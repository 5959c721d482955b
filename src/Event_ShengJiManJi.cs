using UnityEngine;

/// <summary>
/// The sub panel's button: step up (ShengJi) or upgrade to the maximum level (ManJi).
/// </summary>
public class Event_ShengJiManJi : MonoBehaviour
{
	public enum ShengJiManJi
	{
		Type_ShengJi,
		Type_ManJi,
	}

	public UILabel nameLabel;
	public string ShengJiText = "Step Up";
	public string ManJiText = "Max Upgrade";

	ShengJiManJi ButtonType = ShengJiManJi.Type_ManJi;

	public ShengJiManJi _ButtonType
	{
		get { return ButtonType; }
		set
		{
			ButtonType = value;
			if (nameLabel != null)
			{
				nameLabel.text = value == ShengJiManJi.Type_ShengJi ? ShengJiText : ManJiText;
			}
		}
	}
}

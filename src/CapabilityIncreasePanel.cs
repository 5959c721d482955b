using UnityEngine;

/// <summary>
/// The hint shown when the fleet is too weak for a stage, or after a lost battle.
/// </summary>
public class CapabilityIncreasePanel : MonoBehaviour
{
	public CAPABILITY_TYPE m_capability_type;
	public UILabel HintLabel;
	public string NotEnoughText = "Your fleet is weaker than this stage's enemies.";
	public string FailureText = "Upgrade your fleet and try again.";

	public void OnCallCapability(CAPABILITY_TYPE type)
	{
		m_capability_type = type;
		if (HintLabel != null)
		{
			HintLabel.text = type == CAPABILITY_TYPE.Cap_Not_Enough ? NotEnoughText : FailureText;
		}
	}
}

using UnityEngine;

/// <summary>
/// A tutorial step that waits for a click on a UI object.
/// </summary>
public class UpgradeTutNodeWaitUI : UpgradeTutNodeBase
{
	public GameObject m_WaitUIClickObj;

	UpgradeTutNodeWaitUI()
	{
		m_eUpgradeNodeType = eUpgradeNodeType.eUpgradeNodeType_WAIT_UI;
	}
}

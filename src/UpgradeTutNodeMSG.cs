/// <summary>
/// A tutorial step that shows a message.
/// </summary>
public class UpgradeTutNodeMSG : UpgradeTutNodeBase
{
	public string m_TutWord;

	UpgradeTutNodeMSG()
	{
		m_eUpgradeNodeType = eUpgradeNodeType.eUpgradeNodeType_MSG;
	}
}

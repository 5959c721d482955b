using UnityEngine;

public enum eUpgradeNodeType
{
	eUpgradeNodeType_MSG,
	eUpgradeNodeType_WAIT_UI,
}

/// <summary>
/// One step of a tutorial; its type tells what the step does.
/// </summary>
public class UpgradeTutNodeBase : MonoBehaviour
{
	public eUpgradeNodeType m_eUpgradeNodeType;
}

using UnityEngine;

/// <summary>
/// The Hell next-level panel; ClearInfoCount holds its clear text.
/// </summary>
public class HellNextStagePanel : MonoBehaviour
{
	public UILabel ClearInfoCount;
}

using UnityEngine;

/// <summary>
/// The lobby's top menu tabs.
/// </summary>
public class TopMenuEvent : MonoBehaviour
{
	public enum TopMenuPanelType
	{
		Panel_Hanger,
		Panel_StoryMode,
		Panel_Store,
		Panel_Ranking,
	}
}

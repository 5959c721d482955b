using UnityEngine;

/// <summary>
/// The lobby's top menu: one panel per tab, the current one shown.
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

	/// <summary>
	/// The tabs' panels, in TopMenuPanelType order.
	/// </summary>
	public GameObject[] Panels = new GameObject[0];

	TopMenuPanelType m_Previous = TopMenuPanelType.Panel_Hanger;

	public void SetCurrentPanel(TopMenuPanelType type)
	{
		if (type != Global.LobbyPanelType)
		{
			m_Previous = Global.LobbyPanelType;
		}
		Global.LobbyPanelType = type;
		for (int i = 0; i < Panels.Length; ++i)
		{
			NGUITools.SetActive(Panels[i], i == (int)type);
		}
	}

	void OnTabChangeRequest(TopMenuPanelType type)
	{
		SetCurrentPanel(type);
	}

	/// <summary>
	/// Leaves the mode choice for the tab shown before it.
	/// </summary>
	void OnSelectModeBack()
	{
		SetCurrentPanel(m_Previous);
	}

	void OnActivate(bool isActive)
	{
		if ((int)Global.LobbyPanelType < Panels.Length)
		{
			NGUITools.SetActive(Panels[(int)Global.LobbyPanelType], isActive);
		}
	}
}

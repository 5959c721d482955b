using UnityEngine;

/// <summary>
/// The hangar: which kind of plane it shows (main or sub), its upgrade panels, and the home page
/// refresh after the sortie changes.
/// </summary>
public class HangarUIManager : MonoBehaviour
{
	public enum UI_PLANETYPE
	{
		MAINPLANE,
		SUBPLANE,
	}

	public GameObject UpgradePanel;
	public GameObject SubUpgradePanel;
	public GameObject MainPlaneList;
	public GameObject SubPlaneList;

	UI_PLANETYPE ViewType = UI_PLANETYPE.MAINPLANE;

	/// <summary>
	/// Which planes the hangar lists.
	/// </summary>
	public ePlaneViewType PlaneViewType = ePlaneViewType.ALL;

	static HangarUIManager m_Instance = null;

	public static HangarUIManager Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(HangarUIManager)) as HangarUIManager;
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Shows the main or the sub plane list.
	/// </summary>
	public UI_PLANETYPE _ViewType
	{
		get { return ViewType; }
		set
		{
			ViewType = value;
			NGUITools.SetActive(MainPlaneList, value == UI_PLANETYPE.MAINPLANE);
			NGUITools.SetActive(SubPlaneList, value == UI_PLANETYPE.SUBPLANE);
		}
	}

	public void MainUpgradePanelOnOff(bool isOn)
	{
		UpgradePanel.GetComponent<PartsUpgradePanel>()._IsVisible = isOn;
	}

	/// <summary>
	/// Opening fills the sub upgrade row before the panel slides in.
	/// </summary>
	public void SubUpgradePanelOnOff(bool isOn)
	{
		SubPartsUpgradePanel panel = SubUpgradePanel.GetComponent<SubPartsUpgradePanel>();
		if (isOn)
		{
			panel.CreateSubItem();
		}
		panel._IsVisible = isOn;
	}

	/// <summary>
	/// Refreshes what the home page shows of the player.
	/// </summary>
	public void SetHomePageInfo(bool isUpdate)
	{
		if (isUpdate)
		{
			HomePageUIManager.Get.SendMessage("SetInfo");
		}
	}
}

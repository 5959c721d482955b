using UnityEngine;

public class HangarPanel : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTabActive()
    {
        // Reassigns the current view type so the property setter runs again for the newly shown
        // tab.
        HangarUIManager.Get._ViewType = HangarUIManager.Get._ViewType;

        // Both upgrade panels are closed every time the tab is shown.
        HangarUIManager.Get.SubUpgradePanel.GetComponent<SubPartsUpgradePanel>()._IsVisible = false;
        HangarUIManager.Get.UpgradePanel.GetComponent<PartsUpgradePanel>()._IsVisible = false;
    }
}

/*
 * Routes three click handlers to PayPackageUIManager's shared instance, each opening one package
 * type with identical flags.
 */
using UnityEngine;

public class VipPanelButton : MonoBehaviour {
    public TopMenuEvent TopMenu;   

    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnVipButtonClick() {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Vip, false, true);
        
    }

    /// <summary>
    /// The gift box handlers differ from the VIP one only in the PACKAGE_TYPE passed.
    /// </summary>
    public void OnInfinityGifBoxClick() {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Infinity, false, true);
    }

    public void OnBronzeGifBoxClick() {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Bronze, false, true);

    }
}

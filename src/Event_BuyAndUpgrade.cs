/*
 * Sets the hangar buy/upgrade button's look from its type. Setting _ButtonType activates the
 * object and redraws it, and OnEnable redraws it again. The redraw picks the enabled state, the
 * background sprite on the tweenTarget, and an optional text label.
 */
using UnityEngine;

public class Event_BuyAndUpgrade : MonoBehaviour
{
    /// <summary>
    /// Values are explicit, and the three Disable variants are the ones the redraw turns off.
    /// </summary>
    public enum BuyAndUpgrade
    {
        eNone = 0,
        Type_Buy = 1,
        Type_BuyDisable = 2,
        Type_Upgrade =3,
        Type_UpgradeDisable = 4,
        Type_ClassUpgrade = 5,
        Type_ClassUpgradeDisable = 6,
        Type_ShengJi = 7,
    }

    BuyAndUpgrade ButtonType = BuyAndUpgrade.Type_Buy;

    public UILabel nameLabel = null;
    public AlphaTween BtnTweener = null;

    public BuyAndUpgrade _ButtonType
    {
        get
        {
            return ButtonType;
        }
        set
        {
            // The object is activated before redrawing; if that raises OnEnable, the redraw runs
            // with the new type.
            ButtonType = value;

            if (gameObject.active != true)
            {
                NGUITools.SetActive(gameObject, true);
            }

            BackgroundChange();
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Does nothing if the UIButton has no tweenTarget. Before the switch it hides the label and
    /// stops BtnTweener. Only eNone and the two "strongest" states show the label again, with their
    /// UI text.
    /// </summary>
    void BackgroundChange()
    {
        UIButton btn = gameObject.GetComponent<UIButton>();
        GameObject go = btn.tweenTarget;
        if (null == go)
        {
            return;
        }

        bool isEnable = !(ButtonType == BuyAndUpgrade.Type_BuyDisable ||
                        ButtonType == BuyAndUpgrade.Type_UpgradeDisable||
                        ButtonType == BuyAndUpgrade.Type_ClassUpgradeDisable);

        btn.isEnabled = isEnable;

        string background_spritename = string.Empty;
        nameLabel.enabled = false;
        BtnTweener.SetPlay(false);

        switch (ButtonType)
        {
            case BuyAndUpgrade.eNone:
                {
                    background_spritename = "Hangar_strongest";
                    // eNone is not one of the disabled types, so it is disabled here explicitly,
                    // along with its color.
                    btn.isEnabled = false;
                    btn.UpdateColor(true, false);
                    QDataUIText data = QGameDataMgr.Get.FindUIText(eUIText.MSG_BtnNoEquip);
                    if(null != data)
                    {
                        nameLabel.text = data.Context;
                        nameLabel.enabled = true;
                    }
                    break;
                }
            case BuyAndUpgrade.Type_Buy:
            // BuyDisable uses the buy sprite; the earlier isEnable check is what disables it.
            case BuyAndUpgrade.Type_BuyDisable:
                {
                    background_spritename = "goumaichengse";
                    break;
                }
            case BuyAndUpgrade.Type_Upgrade:
                // The sprite depends on the hangar view; for any other view type the name stays
                // empty.
                if (HangarUIManager.Get._ViewType == HangarUIManager.UI_PLANETYPE.MAINPLANE)
                {
                    background_spritename = "Hangar_Fighter";
                }
                
                if (HangarUIManager.Get._ViewType == HangarUIManager.UI_PLANETYPE.SUBPLANE)
                {
                    background_spritename = "Hangar_Wingman";
                }
                
                break;
            case BuyAndUpgrade.Type_ShengJi:
                {
                    background_spritename = "Hangar_Upgrade";
                    break;
                }
            case BuyAndUpgrade.Type_UpgradeDisable:
                {
                    background_spritename = "Hangar_strongest";
                    btn.isEnabled = false;
                    btn.UpdateColor(true, false);
                    QDataUIText data = QGameDataMgr.Get.FindUIText(eUIText.MSG_Strongest);
                    if (null != data)
                    {
                        nameLabel.text = data.Context;
                        nameLabel.enabled = true;
                    }
                    break;
                }
            case BuyAndUpgrade.Type_ClassUpgrade:
                {
                    background_spritename = "Hangar_Empty";
                    break;
                }
            case BuyAndUpgrade.Type_ClassUpgradeDisable:
                {
                    background_spritename = "Hangar_strongest";
                    btn.isEnabled = false;
                    btn.UpdateColor(true, false);
                    QDataUIText data = QGameDataMgr.Get.FindUIText(eUIText.MSG_Strongest);
                    if (null != data)
                    {
                        nameLabel.text = data.Context;
                        nameLabel.enabled = true;
                    }
                    break;
                }

        }

        go.GetComponent<UISprite>().spriteName = background_spritename;

    }

    void OnEnable()
    {
        BackgroundChange();
    }
}

/*
 * Drives one row of an upgrade list: property setters store a value and push it to the matching
 * NGUI label, sprite or button, and UpgradeClick turns a click into a main-ship or sub-ship
 * upgrade request. _MaxLevel has to be set before _Level, because the _Level setter compares
 * against it to enable or disable the button and level panel. When the player's core is below the
 * row's cost, a message box offers to open the core purchase panel instead of sending anything.
 */
using UnityEngine;
using System;

public class ListItem_Upgrade : MonoBehaviour {
    
    /// <summary>
    /// For main-ship parts these values are sent to the server as upgrade_type; eMax is the unset
    /// state that makes UpgradeClick return without doing anything.
    /// </summary>
    public enum UI_UPGRADE_PARTS
        : int
    {
        eMain_Weapon = 0,
        eMain_Ability,
        eMain_Bomb,
        eSub_Weapon,
        eMax
    }
    
    /// <summary>
    /// Core cost of the next upgrade; CheckCore compares PlayerInfo.Core against it.
    /// </summary>
    private int Core = 0;
    private int Level = 0;
    public UILabel Label_Name = null;
    public UILabel Label_ATKUp = null;
    public UILabel Label_Core = null;
    public UILabel Label_Level = null;
    public UISprite Sprite_Icon = null;
    public Transform UpgradeButtonTM = null;
    public GameObject Panel_Level = null;
    public UISlider ProgressBar = null;

    /// <summary>
    /// Repeated values return early; there is no label tied to this property.
    /// </summary>
    public UI_UPGRADE_PARTS _UpgradeParts
    {
        
        get { return UpgradeParts; }
        
        set
        {
            if (UpgradeParts == value)
                return;
            
            UpgradeParts = value;
        }
    }
    
    private UI_UPGRADE_PARTS UpgradeParts = UI_UPGRADE_PARTS.eMax;
    
    public int _Index {
        get; set;
    }

    public int _ItemID{
        get; set;
    }

    /// <summary>
    /// Setting the cost also comma-formats it into Label_Core.
    /// </summary>
    public int _Core
    {
        get { return Core;  }
        set
        {
            Core = value;
            if (Label_Core != null)
            {
                Label_Core.text = Global.UtilFunction.AddComaString(Core);            
            }
        }
    }

    public int _MaxLevel
    {
        get; set;
    }

    /// <summary>
    /// Recomputes whether more upgrades remain; e.g. Level 5 with _MaxLevel 5 gives false, which
    /// disables the button, switches its sprite to the completed image, hides Label_Core and
    /// deactivates Panel_Level. UpgradeButtonTM, Label_Core and Panel_Level are used without null
    /// checks, so they must be assigned.
    /// </summary>
    public int _Level
    {
        get { return Level; }
        set
        {
            Level = value;

            bool ActiveFlag = (Level < _MaxLevel);

            if( Label_Level != null )
            {
                Label_Level.text = String.Format("Lv. {0}", Level.ToString());
            }

            UIButton button = UpgradeButtonTM.GetComponent<UIButton>();
            
            if( null != button)
            {
                button.isEnabled = ActiveFlag;
                UISprite sprite = button.tweenTarget.GetComponent<UISprite>();
                if( null != sprite)
                {
                    if (ActiveFlag)
                    {
                        sprite.spriteName = "COM_BTN_PURPLE_LARGE_ANI";                        
                    }
                    else
                    {
                        sprite.spriteName = "FIT_BTN_UPGRADECOMPLETE";
                        button.UpdateColor(true, false);                        
                    }                 
                }               
            }
            
            Label_Core.enabled = ActiveFlag;
            
            // Panel_Level is toggled only when its active state differs from ActiveFlag.
            if (Panel_Level.active != ActiveFlag)
                NGUITools.SetActive(Panel_Level, ActiveFlag);
            
        }
    }

    public string _Name
    {
        get { return Name; }
        set
        {
            // Equal values return early and leave the label untouched.
            if (Name == value)
                return;
            Name = value;
            if (Label_Name != null)
            {
                Label_Name.text = Name;
            }
        }
    }

    public string _ATKUp
    {
        get { return ATKUp; }
        set
        {
            if (ATKUp == value)
                return;
            ATKUp = value;

            if (Label_ATKUp != null)
            {
                Label_ATKUp.text = ATKUp;
            }
        }
    }
    
    private string Name = string.Empty;
    private string ATKUp = string.Empty;

    public string _TextureName
    {
        get { return TextureName; }
        set
        {
            TextureName = value;
            if (null != Sprite_Icon)
            {
                Sprite_Icon.spriteName = TextureName;
            }
        }
    }
    private string TextureName = string.Empty;

    void Start()
    {

    }

    /// <summary>
    /// Fills the slider with current divided by max as floats; e.g. level 3 of 10 gives 0.3.
    /// </summary>
    public void UpdateProgressBar(int current, int max)
    {   
        ProgressBar.sliderValue = (float)current / (float)max;
    }



    /// <summary>
    /// Guards run in order: parts unset, already at max level, then not enough core. Only after all
    /// three pass is a request built. The button is disabled before sending and stays disabled
    /// until something, such as the _Level setter, enables it again.
    /// </summary>
    void UpgradeClick()
    {
        if (UpgradeParts == UI_UPGRADE_PARTS.eMax)
            return;

        if( _Level == _MaxLevel )  // 최대레벨이면 강화할 필요 없음
            return;

        if (!CheckCore())
            return;

        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null != playerInfo)
        {
            if (UpgradeParts == UI_UPGRADE_PARTS.eSub_Weapon) //서브기 강화
            {
                LokiNet.Track_UI_Click_Event("SubshipWeaponUpgrade");
                SubShipInfo subInfo = playerInfo.CurrentSub;
                if (null != subInfo)
                {
                    REQ_UPGRADE_SUB reqData = new REQ_UPGRADE_SUB();
                    reqData.userid = playerInfo.UserID;
                    reqData.accesstoken = Global.AccountInfo.AccessToken;
                    reqData.flight_idx = playerInfo.CurrentSub.Idx;
                    // Requests the level id one above the sub ship's current LevelId.
                    reqData.upgrade_id = subInfo.LevelId + 1;

                    UIButton button = UpgradeButtonTM.GetComponent<UIButton>();
                    button.isEnabled = false;
                    QUseNetworkHelper.Get.SendUpgradeSub(reqData);
                }

            }
            else //본기 강화
            {
                // Starts at 1 and adds the chosen part's Id, so the request names the id one above
                // the part's current one; e.g. weapon Id 4 gives upgrade_id 5.
                int ItemID = 1;

                MainShipInfo pInfo = playerInfo.CurrentMainShip;
                if (null == pInfo)
                    return;

                switch (UpgradeParts)
                {
                    case UI_UPGRADE_PARTS.eMain_Weapon:
                        LokiNet.Track_UI_Click_Event("MainshipWeaponUpgrade");
                        ItemID += pInfo.Weapon.Id;
                        break;
                    case UI_UPGRADE_PARTS.eMain_Ability:
                        LokiNet.Track_UI_Click_Event("MainshipAbilityUpgrade");
                        ItemID += pInfo.Ability.Id;
                        break;
                    case UI_UPGRADE_PARTS.eMain_Bomb:
                        LokiNet.Track_UI_Click_Event("MainshipBombUpgrade");
                        ItemID += pInfo.Bomb.Id;
                        break;
                }

                REQ_UPGRADE_MAIN reqData = new REQ_UPGRADE_MAIN();
                reqData.userid = playerInfo.UserID;
                reqData.accesstoken = Global.AccountInfo.AccessToken;
                reqData.flight_idx = playerInfo.CurrentMainShip.Idx;
                reqData.upgrade_type = (int)UpgradeParts;
                reqData.upgrade_id = ItemID;

                UIButton button = UpgradeButtonTM.GetComponent<UIButton>();
                button.isEnabled = false;
                QUseNetworkHelper.Get.SendUpgradeMain(reqData);
            }
        }
      
    }

    /// <summary>
    /// Returns false when PlayerInfo.Core is below this row's cost, after showing message 12 with
    /// OK and NO buttons whose answer goes to recvMoveCorePanel. With no PlayerInfo it returns
    /// true.
    /// </summary>
    bool CheckCore()
    {
        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null != playerInfo)
        {
            if (playerInfo.Core < Core)
            {
                QDataMessage message = QGameDataMgr.Get.FindMessage(12);
                if( null != message)
                {
                    GameObject MessageBox = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
                    MessageBox.GetComponent<CommonMessageBox>().SendMsg(message.Context, CommonMessageBox.MessageType.Message_OK_NO, recvMoveCorePanel);
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// OK opens the core-buy event on the lobby's bottom menu; NO does nothing.
    /// </summary>
    void recvMoveCorePanel(bool isOk)
    {
        if (isOk)
        {
            OpenBuyPanel(CommonBottomMenu.EventType.Event_CoreBuy);
        }
    }

    /// <summary>
    /// Does nothing if the bottom menu object is not found under the lobby.
    /// </summary>
    void OpenBuyPanel(CommonBottomMenu.EventType type)
    {
        GameObject bottomMenu = Global.UtilFunction.GetChild_AtLobby("CommonBottomMenuPrefab");
        if (null != bottomMenu)
        {
            bottomMenu.GetComponent<CommonBottomMenu>().OnClickEvent(type);
        }
    }

}

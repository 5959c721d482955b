/*
 * Slides a sub-ship upgrade panel on and off screen and fills its single upgrade row and attack
 * progress bar from the player's current sub ship. _IsVisible drives the display: it initializes
 * lazily, forwards visibility to the ClassUpgradePanel on the same object, rearranges child panels
 * through OnShengji, and tweens x between 0 and the position saved at init. CreateSubItem fills
 * the row and picks the ShengJi or ManJi button mode. OnShengJiManJi then acts on that mode, and
 * the ManJi path asks for confirmation before sending a max-upgrade request.
 */
using UnityEngine;

public class SubPartsUpgradePanel : MonoBehaviour
{
    public UILabel Label_Title = null;
    public UISprite Sprite_TitleImg = null;
    public UISlider ProgressBar = null;
    public UILabel Label_ProgressTitle = null;
    /// <summary>
    /// init runs first so StartPosition is captured before any tween, even if Start has not run
    /// yet. Setting the same value again only asks ClassUpgradePanel to refresh its item, with no
    /// tween.
    /// </summary>
    public bool _IsVisible
    {
        get { return IsVisible; }
        set
        {
            init();
            if (IsVisible == value)
            {
                GetComponent<ClassUpgradePanel>().UpdateUpgradeItem();
                return;
            }
            
            IsVisible = value;
            GetComponent<ClassUpgradePanel>()._IsVisible = value;

            OnShengji(value);
            // Hiding tweens back to the x recorded at init and showing moves to x 0, keeping y and
            // z, over 0.2 seconds with ease-out.
            Vector3 position = StartPosition;
            if (IsVisible == true)
            {
                position.x = 0;
            }

            TweenPosition tween = TweenPosition.Begin(gameObject, 0.2f, position);
            tween.method = UITweener.Method.EaseOut;
        }
    }

    Vector3 StartPosition;
    private bool IsVisible = false;
    private bool _Init = false;

    public GameObject Grid_PartsUpgrade = null;
    public GameObject Panel_Progress = null;
    public GameObject Button_ShengJiManJi = null;
    public GameObject Panel_ShengJiManJi = null;

    public int TotalATK = 0;
    	
    void Start()
    {
        init();
    }

    /// <summary>
    /// Guarded by _Init, so the title and StartPosition are captured once; a later call after the
    /// panel has moved does not overwrite the home position.
    /// </summary>
    void init()
    {
        if (_Init)
        {
            return;
        }

        Label_Title.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_SubPlaneUpgrade).Context;
        StartPosition = gameObject.transform.localPosition;

        _Init = true;
    }

    public ParticleSystem m_UpgradeEffect = null;
    /// <summary>
    /// Play(true) also plays child particle systems.
    /// </summary>
    public void OnPlayEffect()
    {
        m_UpgradeEffect.Play(true);
    }

    void OnShengji(bool value)
    {
        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null == playerInfo)
        {
            return;
        }

        SubShipInfo subInfo = playerInfo.CurrentSub;
        if (null == subInfo)
        {
            return;
        }

        // True only when the sub ship is at max level and its step-up type is anything but CORE;
        // e.g. a maxed CORE sub ship gives false, so the grid stays visible.
        bool IsSubInfoMax = subInfo.IsMaxLevel && subInfo.Detail.StepUPType != SubAbility.SubAbility_StepUpType.CORE;

        QDataSubAbility stepUpSubData = QGameDataMgr.Get.FindSubAbilityData(subInfo.Detail.StepUpSub);
        // Panel_ShengJiManJi goes to (-166, 125) when a step-up sub ability record exists and to
        // (0, 100) otherwise.
        if (null != stepUpSubData)
        {
            Vector3 pos = Panel_ShengJiManJi.gameObject.transform.localPosition;
            pos.x = -166;
            pos.y = 125;
            Panel_ShengJiManJi.gameObject.transform.localPosition = pos;
        }
        else
        {
            Vector3 pos = Panel_ShengJiManJi.gameObject.transform.localPosition;
            pos.x = 0;
            pos.y = 100;
            Panel_ShengJiManJi.gameObject.transform.localPosition = pos;
        }

       // Hiding reactivates the grid, progress panel and ShengJi/ManJi panel, so the next show
       // starts from the full layout. Showing hides them only for a maxed sub ship with a non-CORE
       // step-up.
       if (value == false)
        {
            Grid_PartsUpgrade.SetActive(true);
            Panel_Progress.SetActive(true);
            Panel_ShengJiManJi.SetActive(true);
        }
        else if (value == true)
        {      
           
            if (IsSubInfoMax == true)
            {
                Grid_PartsUpgrade.SetActive(false);
                Panel_Progress.SetActive(false);
                Button_ShengJiManJi.SetActive(false);    
                Panel_ShengJiManJi.SetActive(false);
            }
        }
    }

    /// <summary>
    /// TotalATK is reset before CreateNextLevelListItem adds the row's max-level ATK, and the base
    /// Detail.ATK is added after that. CurrentATK is base plus current upgrade ATK; e.g. base 100,
    /// upgrade 20 and max upgrade 50 give a bar of 120/150.
    /// </summary>
    public void CreateSubItem()
    {
        init();

        TotalATK = 0;
        CreateNextLevelListItem();

        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null != playerInfo)
        {
            SubShipInfo subInfo = playerInfo.CurrentSub;
            int CurrentATK = 0;
            if (subInfo != null)
            {
                CurrentATK += subInfo.Detail.ATK + subInfo.UpgradeData.ATK;                
                TotalATK += subInfo.Detail.ATK;

                UpdateProgressBar(CurrentATK, TotalATK);
            
                // ShengJi mode needs a maxed non-CORE sub ship and an active grid; ManJi mode is
                // set whenever the sub ship is below max level. A maxed CORE sub ship sets neither
                // mode and leaves the button as it was.
                if (subInfo.IsMaxLevel == true && subInfo.Detail.StepUPType != SubAbility.SubAbility_StepUpType.CORE)
                {
                    if (Grid_PartsUpgrade.gameObject.activeSelf)
                    {
                        Button_ShengJiManJi.SetActive(true);
                        Button_ShengJiManJi.GetComponent<Event_ShengJiManJi>()._ButtonType = Event_ShengJiManJi.ShengJiManJi.Type_ShengJi;
                    }
                }
                if (subInfo.IsMaxLevel == false)
                {
                    Button_ShengJiManJi.SetActive(true);
                    Button_ShengJiManJi.GetComponent<Event_ShengJiManJi>()._ButtonType = Event_ShengJiManJi.ShengJiManJi.Type_ManJi;
                }
            }       
        }
    }

    /// <summary>
    /// Both checks read the button's current mode. ShengJi swaps the upgrade grid for
    /// ClassUpgradePanel, and ManJi shows a confirm box answered in ResSubManJi.
    /// </summary>
    public void OnShengJiManJi()
    {
        if (Button_ShengJiManJi.GetComponent<Event_ShengJiManJi>()._ButtonType == Event_ShengJiManJi.ShengJiManJi.Type_ShengJi)
        {
            LokiNet.Track_UI_Click_Event("SubshipShengJi");
            Grid_PartsUpgrade.SetActive(false);
            Panel_Progress.SetActive(false);
            GetComponent<ClassUpgradePanel>()._IsVisible = true;
            Button_ShengJiManJi.SetActive(false);
            Panel_ShengJiManJi.SetActive(false);
        }
        if (Button_ShengJiManJi.GetComponent<Event_ShengJiManJi>()._ButtonType == Event_ShengJiManJi.ShengJiManJi.Type_ManJi)
        {
            LokiNet.Track_UI_Click_Event("SubshipManJi");
            string stringData = QGameDataMgr.Get.FindMessageString(eMessage.MSG_ASK_MANJI);

            CommonMessageBox.Get.SendMsg(stringData, CommonMessageBox.MessageType.Message_OK_NO, ResSubManJi);
           
        }
    }

    void ResSubManJi(bool isOk)
    {
        if (isOk)
        {
            PlayerInfo playerInfo = Global.PlayerInfo;
            if (playerInfo == null)
                return;
            // Sends the current sub ship's Idx with the account token; a NO answer sends nothing.
            REQ_UPGRADE_SUB_MAX reqData = new REQ_UPGRADE_SUB_MAX();
            reqData.userid = playerInfo.UserID;
            reqData.accesstoken = Global.AccountInfo.AccessToken;
            reqData.flight_idx = playerInfo.CurrentSub.Idx;
            QUseNetworkHelper.Get.SendUpgradeSubMax(reqData);
        }
    }


    /// <summary>
    /// Fills the existing child UpgradePartsItem0 under Grid_PartsUpgrade rather than creating one,
    /// and returns null when player info or that child is missing. The defaults of 1 remain when
    /// the current upgrade record is not found.
    /// </summary>
    GameObject CreateNextLevelListItem()
    {
        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null == playerInfo)
            return null;

        Transform trans = this.transform.FindChild("Grid_PartsUpgrade");
        Transform item = trans.FindChild("UpgradePartsItem0");

        if (null == item)
            return null;

        int curATK = 0;
        int plusATK = 0;

        int totalATK = 1;
        int curLevel = 1;
        int maxLevel = 1;

        ListItem_Upgrade listItem = item.GetComponent<ListItem_Upgrade>();
        
        SubShipInfo subInfo = playerInfo.CurrentSub;
        if (null != subInfo)
        {

            listItem._Index = subInfo.Idx;
            listItem._ItemID = subInfo.Id;
            listItem._UpgradeParts = ListItem_Upgrade.UI_UPGRADE_PARTS.eSub_Weapon;

            QDataUpGradeSub UpgradeData = QGameDataMgr.Get.FindUpgradeSubData(subInfo.LevelId);
            if (null != UpgradeData)
            {
                listItem._MaxLevel = subInfo.Detail.MaxUpgradeSub;
                listItem._Level = UpgradeData.Level;
                listItem._Name = FindUIText(eUIText.MSG_FitSubText).Context;
                listItem._TextureName = "FIT_ICO_WEAPON";

                curATK = UpgradeData.ATK;
                totalATK = UpgradeData.ATK;
                plusATK = 0;

                curLevel = UpgradeData.Level;
                maxLevel = subInfo.Detail.MaxUpgradeSub;

                // 다음 강화
                QDataUpGradeSub NextUpgradeData = QGameDataMgr.Get.FindUpgradeSubData(UpgradeData.NextUpgrade);
                if (null != NextUpgradeData)
                {
                    // The cost shown is the inventory's sale price for the next upgrade id, and
                    // plusATK is the ATK gained by that one step; e.g. 40 now and 55 next gives
                    // 15.
                    listItem._Core = playerInfo.Inventory.FindSaleMoney(Inventory.SALE_CATEGORY.SubAbility, UpgradeData.NextUpgrade);
                    plusATK = NextUpgradeData.ATK - curATK;

                }

                // Walks the NextUpgrade chain to the record whose Level equals MaxUpgradeSub and
                // takes its ATK as totalATK; if the chain ends first, totalATK keeps the current
                // ATK.
                while (NextUpgradeData != null)
                {
                    if (NextUpgradeData.Level == subInfo.Detail.MaxUpgradeSub)
                    {
                        totalATK = NextUpgradeData.ATK;
                        break;
                    }
                    NextUpgradeData = QGameDataMgr.Get.FindUpgradeSubData(NextUpgradeData.NextUpgrade);
                }
            }
           
            QDataUIText TextData = QGameDataMgr.Get.FindUIText(eUIText.MSG_ATKUp);
            QDataUIText highest = QGameDataMgr.Get.FindUIText(eUIText.MSG_ATKHighest);
            // plusATK stays 0 when no next record exists, so the row shows the highest-attack
            // text; otherwise the MSG_ATKUp format receives plusATK.
            if (plusATK == 0)
            {
                if (highest != null)
                {
                    listItem._ATKUp = highest.Context;
                }
            }
            else if (TextData != null)
            {
                string text = string.Format(TextData.Context, plusATK);
                listItem._ATKUp = text;
            }

            // Accumulates into the field TotalATK, which CreateSubItem uses as the panel bar
            // maximum; the row's own bar shows level progress instead.
            TotalATK += totalATK;
            listItem.UpdateProgressBar(curLevel, maxLevel);
        }

        return item.gameObject;
    }

    /// <summary>
    /// The panel bar and title update only when Label_ProgressTitle is assigned; the title formats
    /// current ATK into the MSG_CurrentATK text.
    /// </summary>
    void UpdateProgressBar(int current, int max)
    {
        if (null != Label_ProgressTitle)
        {
            QDataUIText Text = QGameDataMgr.Get.FindUIText(eUIText.MSG_CurrentATK);
            if (Text != null)
            {
                Label_ProgressTitle.text = string.Format(QGameDataMgr.Get.FindUIText(eUIText.MSG_CurrentATK).Context, current);
            }

            ProgressBar.sliderValue = (float)current / (float)max;
        }
    }
    

    /// <summary>
    /// Logs an error when no text entry exists and returns null in that case.
    /// </summary>
    QDataUIText FindUIText(eUIText type)
    {
        QDataUIText data = QGameDataMgr.Get.FindUIText(type);
        if (null == data)
            Debug.LogError("UIText find ");

        return data;
    }
}

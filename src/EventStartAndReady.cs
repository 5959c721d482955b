/*
 * Drives the story lobby's start button and the chain of steps that begins a run. SetBtnState sets
 * the button's mode (start, ready or supply), sprite and click sound, and OnClick dispatches on
 * that mode. StartEvent refuses to start while the current main or sub plane is locked, showing
 * the pay box instead. Otherwise it builds a REQ_START_V31 and passes it to the mode-select panel,
 * or straight to ChooseGameStart. ShowWarpUI then either opens the warp panel with the request or
 * shows the loading view and sends the start request. Confirmation callbacks for unlocking, buying
 * stars and buying planes are defined alongside.
 */
using UnityEngine;
using System.Collections;

public class EventStartAndReady : MonoBehaviour
{
    //공통 메세지 박스
    public CommonMessageBox MessageBox = null;
    //유료 출격 메세지 박스
    public PayPlaneMessgeBox PayBox = null;

    //상단 탭 클릭 이벤트 발생용
    public GameObject TopMenu = null;

    // 사운드 클립 추가
    public AudioClip StartAudioClip;
    /// <summary>
    /// Clips assigned to the button's UIButtonSound when the matching state is set.
    /// </summary>
    public AudioClip ReadyAudioClip;
    public AudioClip DisseminationClip;

    public storyintroctrl m_storyintroctrl;
    /// <summary>
    /// Mode of the button. SetBtnState sets it, and OnClick uses it to choose the action.
    /// </summary>
    public enum BtnState
    {
        eStart,
        eReady,
        eDissemination
    }
    public BtnState ButtonState = BtnState.eStart;

    /// <summary>
    /// Mirrors the player's GameTicket quantity, copied in Update whenever the two differ.
    /// </summary>
    private int StarCount = 0;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Global.PlayerInfo.GameTicket.Quantity != StarCount)
        {
            StarCount = Global.PlayerInfo.GameTicket.Quantity;
        }
    }

    /// <summary>
    /// The sprite lives on the UIButton's tweenTarget, and the click sound on UIButtonSound on this
    /// object; both must exist. Start and Ready share the ready sprite. Start also hides the stage
    /// select UI.
    /// </summary>
    public void SetBtnState(BtnState state)
    {
        UIButton btn = gameObject.GetComponent<UIButton>();

        UISprite sprite = btn.tweenTarget.GetComponent<UISprite>();
        UIButtonSound btnsound = gameObject.GetComponent<UIButtonSound>();

        AudioClip soundclip = null;

        switch (state)
        {
            case BtnState.eStart:
                {
                    m_storyintroctrl.ShowSelectStageUI(false);
                    sprite.spriteName = "FIT_BTN_READY";
                    soundclip = StartAudioClip;
                    break;
                }
            case BtnState.eReady:
                {
                    sprite.spriteName = "FIT_BTN_READY";
                    soundclip = ReadyAudioClip;
                    break;
                }
            case BtnState.eDissemination:
                {
                    sprite.spriteName = "FIT_BTN_SUPPLY";
                    soundclip = DisseminationClip;
                    break;
                }
        }


        ButtonState = state;

        // A state whose clip is unassigned keeps the previously set sound.
        if (null != soundclip)
        {
            btnsound.audioClip = soundclip;
        }

    }

    /// <summary>
    /// Start asks the story control to prepare the stage, and Ready plays the current stage's CG.
    /// Supply opens the store tab and then raises the lobby tutorial event if one is hooked.
    /// </summary>
    void OnClick()
    {
        switch (ButtonState)
        {
            case BtnState.eStart:
                {
                    m_storyintroctrl.OnStoryReadyClick();
                    break;
                }
            case BtnState.eReady:
                {
                    m_storyintroctrl.StartCurrentStageCG_Play();
                    break;
                }
            case BtnState.eDissemination:
                {
                    DisseminationEvent();

                    if (Global.OnLobbyTutorialEvent != null)
                    {
                        Global.OnLobbyTutorialEvent();
                    }

                    break;
                }
        }
    }

    void ReadyEvent()
    {
        if (TopMenu)
        {
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);
        }
    }

    /// <summary>
    /// Switches the lobby to the store by sending a tab change request to TopMenu; does nothing if
    /// TopMenu is unset.
    /// </summary>
    void DisseminationEvent()
    {
        if (TopMenu)
        {
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Store);
        }
    }

    /// <summary>
    /// Returns false and shows the paid-plane box if the current main or sub plane is locked;
    /// otherwise it moves on to mode selection and returns true.
    /// </summary>
    public bool StartEvent()
    {
        PlayerInfo player = Global.PlayerInfo;

        if (null == player) return false;

        if (player.CurrentMainShip.IsLocked)
        {
            QDataPlaneAbility data = QGameDataMgr.Get.FindPlaneAbilityData(player.CurrentMainShip.Id);

            // Displayed power is the main ship's own ATK plus its ability, bomb and weapon ATK.
            // Example: 100 + 20 + 30 + 50 gives 200, formatted into the capacity text.
            int atk = 0;
            atk += (player.CurrentMainShip.Detail.ATK);
            atk += (player.CurrentMainShip.Ability.Detail.ATK + player.CurrentMainShip.Bomb.Detail.ATK + player.CurrentMainShip.Weapon.Detail.ATK);

            string fightingmaincapacity = string.Empty;

            QDataUIText text_data = QGameDataMgr.Get.FindUIText(eUIText.MSG_FightingMainCapacity);

            if (null != text_data)
            {
                fightingmaincapacity = string.Format(text_data.Context, atk);
            }

            // Without ability data no box is shown, but the start is still refused.
            if (null != data)
            {
                PayBox.SendMsg(data.PlaneName, fightingmaincapacity, data.Script, PayPlaneMessgeBox.PAYTYPE.MainPlane);
            }

            return false;
        }

        REQ_START_V31 st = new REQ_START_V31();
        st.accesstoken = Global.AccountInfo.AccessToken;
        st.userid = Global.PlayerInfo.UserID;
        st.main = player.CurrentMainShip.Idx;
        // Zero means no sub ship; it is replaced by the sub's Idx only when an unlocked sub is
        // equipped.
        st.sub = 0;

        if (Global.PlayerInfo.CurrentSub != null)
        {
            if (Global.PlayerInfo.CurrentSub.IsLocked)
            {

                QDataSubAbility data = QGameDataMgr.Get.FindSubAbilityData(Global.PlayerInfo.CurrentSub.Id);

                // For a sub, displayed power is its base ATK plus its current upgrade ATK.
                int atk = 0;
                atk += (Global.PlayerInfo.CurrentSub.Detail.ATK);
                atk += (Global.PlayerInfo.CurrentSub.UpgradeData.ATK);

                string fightingmaincapacity = string.Empty;

                QDataUIText text_data = QGameDataMgr.Get.FindUIText(eUIText.MSG_FightingMainCapacity);

                if (null != text_data)
                {
                    fightingmaincapacity = string.Format(text_data.Context, atk);
                }

                if (null != data)
                {
                    PayBox.SendMsg(data.SubName, fightingmaincapacity, data.Script, PayPlaneMessgeBox.PAYTYPE.SubPlane);
                }

                return false;
            }

            st.sub = Global.PlayerInfo.CurrentSub.Idx;
        }

        ChooseGameModeLevel(st);

        return true;
    }

    /// <summary>
    /// Message box callback: on confirm it sends an unlock request for the current main ship by its
    /// Idx; a decline or missing ship sends nothing.
    /// </summary>
    void ReveMainPlane(bool isOk)
    {
        if (!isOk) return;

        PlayerInfo player = Global.PlayerInfo;
        if (player == null) return;

        MainShipInfo info = player.CurrentMainShip;
        if (info == null) return;

        REQ_UNLOCK_MAIN req = new REQ_UNLOCK_MAIN();
        req.userid = player.UserID;
        req.accesstoken = Global.AccountInfo.AccessToken;
        req.flight_idx = info.Idx;
        QUseNetworkHelper.Get.SendUnlockMain(req);
    }

    /// <summary>
    /// Sub-ship counterpart of ReveMainPlane, sending the unlock request for the current sub.
    /// </summary>
    void ReveSubPlane(bool isOk)
    {
        if (!isOk) return;

        PlayerInfo player = Global.PlayerInfo;
        if (player == null) return;

        SubShipInfo info = player.CurrentSub;
        if (info == null) return;

        REQ_UNLOCK_SUB req = new REQ_UNLOCK_SUB();
        req.userid = player.UserID;
        req.accesstoken = Global.AccountInfo.AccessToken;
        req.flight_idx = info.Idx;
        QUseNetworkHelper.Get.SendUnlockSub(req);
    }

    /// <summary>
    /// Picks the confirmation text by the sub's buy currency and fills in its name and
    /// comma-formatted price. The OK/NO box then calls ReveSubPlane. Any other buy type finds no
    /// message, so no box opens.
    /// </summary>
    void BuySubPlane()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (player == null) return;

        SubShipInfo info = player.CurrentSub;
        if (info == null) return;

        LokiNet.Track_UI_Click_Event("SubshipBuy");

        QDataMessage message = null;
        if (info.Detail.BuyType == BUY_TYPE.Core)
        {
            message = QGameDataMgr.Get.FindMessage(11);
        }
        else if (info.Detail.BuyType == BUY_TYPE.Crystal)
        {
            message = QGameDataMgr.Get.FindMessage(97);
        }

        if (message != null)
        {
            int cost = player.Inventory.FindSaleMoney(Inventory.SALE_CATEGORY.SubBuy, info.Id);

            string changedStr = string.Format(message.Context, info.Detail.SubName, Global.UtilFunction.AddComaString(cost));
            MessageBox.SendMsg(changedStr, CommonMessageBox.MessageType.Message_OK_NO, ReveSubPlane);
        }
    }

    void BuyMainPlane()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (player == null) return;

        MainShipInfo info = player.CurrentMainShip;

        // The click is tracked before the null check, so it is logged even without a current main
        // ship.
        LokiNet.Track_UI_Click_Event("MainshipBuy");

        if (info == null) return;

        // Main planes are unlocked directly, with no confirmation box.
        ReveMainPlane(true);
    }

    /// <summary>
    /// If the mode-select panel or its SelectModeLevel component is missing, it logs this and
    /// starts at once with the current mode.
    /// </summary>
    void ChooseGameModeLevel(REQ_START_V31 data)
    {
        GameObject chooseModeAndLevelPopUpPanel = Global.UtilFunction.GetChild_AtLobby("SelectModeLevelPanel");

        if (chooseModeAndLevelPopUpPanel != null)
        {
            SelectModeLevel selectModePanel = chooseModeAndLevelPopUpPanel.GetComponent<SelectModeLevel>();

            if (selectModePanel != null)
            {
                selectModePanel.ShowSelectModeLevelPanel(data);
            }
            else
            {
                Debug.Log("Not Found SelectModeLevelPanel.GetComponent<SelectModeLevel>");
                ChooseGameStart(data);
            }

        }
        else
        {
            Debug.Log("Not Found SelectModeLevelPanel ");
            ChooseGameStart(data);
        }
    }

    public void SetRequestStartProtocol(REQ_START_V31 data)
    {
    }

    /// <summary>
    /// Takes the mode from SetupDataInfo; only Hell mode also sets modelevel, from the player's
    /// current Hell level.
    /// </summary>
    public void ChooseGameStart(REQ_START_V31 data)
    {
        data.mode = SetupDataInfo.Get.ModeLevel;


        if (data.mode == (int)MODE_LEVEL_TYPE.HELL)
        {
            data.modelevel = Global.PlayerInfo.HellModeCurrentLevel;
        }

        // All three known modes go to ShowWarpUI. Any other mode value sends no start request.
        switch ((MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel)
        {
            case MODE_LEVEL_TYPE.EASY:

                ShowWarpUI(data);
                break;
            case MODE_LEVEL_TYPE.NORMAL:

                ShowWarpUI(data);
                break;
            case MODE_LEVEL_TYPE.HELL:
                {
                    ShowWarpUI(data);

                    break;
                }
        }
    }

    /// <summary>
    /// Confirmation callback: on yes it finds the bottom menu by tag and triggers its star purchase
    /// event.
    /// </summary>
    void RecvBuyStar(bool isBuyStar)
    {
        if (isBuyStar == true)
        {
            GameObject bottom = GameObject.FindWithTag("UI_CommonBottomMenu");
            if (bottom != null)
            {
                CommonBottomMenu bottommenu = bottom.GetComponent<CommonBottomMenu>();
                if (bottommenu != null)
                {
                    bottommenu.OnClickEvent(CommonBottomMenu.EventType.Event_StarBuy);
                }
            }
        }
    }

    /// <summary>
    /// Polls the async load every 0.1 seconds until done; displayProgress cycles 0 to 4 on each
    /// tick.
    /// </summary>
    IEnumerator LoadScene(string scenename)
    {
        int displayProgress = 0;
        AsyncOperation async = Application.LoadLevelAsync(scenename);
        while (async.isDone == false)
        {
            displayProgress++;
            displayProgress %= 5;

            yield return new WaitForSeconds(0.1f);
        }
        Debug.Log("Loading complete");
    }

    /// <summary>
    /// The warp panel is offered only with at least 2 tickets and a best-continue score above 0.
    /// Example: with 1 ticket it skips the panel and sends the start request at once.
    /// </summary>
    void ShowWarpUI(REQ_START_V31 data)
    {
        if ((Global.PlayerInfo.GameTicket.Quantity >= 2) &&
             (Global.PlayerInfo.playerBestContinueInfo.score.GetSafty() > 0)
          )
        {
            GameObject warpPopUp = Global.UtilFunction.GetChild_AtLobby("LobbyWarpModePanel");
            if (warpPopUp != null)
            {
                WarpModePanel warpModePanel = warpPopUp.GetComponent<WarpModePanel>();

                if (warpModePanel != null)
                {
                    warpModePanel.SetWarpModePanelData();
                }

                NGUITools.SetActive(warpPopUp, true);

                // Every warp event handler under the panel receives the same request, so whichever
                // option is clicked can send it.
                LobbyWarpModeEventHandler[] warpeventHandle = warpPopUp.GetComponentsInChildren<LobbyWarpModeEventHandler>();

                foreach (LobbyWarpModeEventHandler each_eventhandle in warpeventHandle)
                {
                    each_eventhandle.SetREQ_START(data);
                }
            }
            else
            {
                // Without the warp panel the start is sent directly, after showing the loading
                // view.
                ShowLoadingUI();

                QUseNetworkHelper.Get.SendStart(data);
            }
        }
        else
        {
            ShowLoadingUI();
            QUseNetworkHelper.Get.SendStart(data);
        }
    }

    /// <summary>
    /// Shows the lobby's loading popup with an empty message if the view and its component are
    /// found.
    /// </summary>
    void ShowLoadingUI()
    {
        GameObject loading_ui = Global.UtilFunction.GetChild_AtLobby("UILoadingView");
        if (null != loading_ui)
        {
            UILoadingView loadingView = loading_ui.GetComponent<UILoadingView>();
            if (null != loadingView)
            {
                loadingView.LoadingPop(string.Empty);
            }
        }
    }
}

/*
 * Runs the continue-or-finish screen that appears when the player dies. Start hooks ShowDialog
 * onto OnPlayerDied, puts two continue callbacks on GameInfo and fills both choice panels from the
 * same favourite-aircraft list. ShowDialog then prices and lays out two options: the left one
 * revives the current aircraft for crystals, and the right one moves to the next aircraft by
 * purchase or revives for cores. Both continue choices end in OnRequestContinue, which picks the
 * ship index, fires OnContinueGame and hides the dialog. The give-up path, OnRequestResult,
 * destroys the player and after 2.5 seconds builds a finish result locally and applies it through
 * OnResFinishSuccess; finish failures go through OnResFinishFailed and OnMsgBoxRes.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewContinueGameDialog : MonoBehaviour
{
	/// <summary>
	/// Layout choice for SetChoicePlane: one centred option or a left/right pair.
	/// </summary>
	public enum EM_ChoicePlane
	{
		OnlyOnePlane = 0,
		MorePlane,
	}

    public UIPanel targetPanel;
    public UILabel ContinueCountLabel;
    public GameObject resultPanel;
    public GameObject rankChangePanel;
    public GameObject ChoicePlane_L;
    public GameObject ChoicePlane_R;

    /// <summary>
    /// Ship index restored by a left-side continue; set in Start, refreshed from the player's
    /// current main ship in CloseDialog, and overwritten by ContinueWithRightSelectionPlane.
    /// </summary>
    private int CurrMainShipInfo_Idx;
    private int CurrMainPlaneIndex;
    public GameObject AllNewChild;

    ChoicePlane AH_ChoicePlane_L , AH_ChoicePlane_R;
    /// <summary>
    /// Favourite aircraft in revive order: the current aircraft first when it is a favourite, then
    /// the other favourites in stored order; handed to both choice panels in Start.
    /// </summary>
    List<MainShipInfo> FavorListPlane = new List<MainShipInfo>();

    void Start()
    {
        // Exposes the two continue paths to GameInfo: the first keeps the current aircraft, the
        // second moves to the next favourite.
        Global.PlayerInfo.GameInfo.BuyFuHuoYuanJiInGame = BuyFuHuoYuanJiInGame;
        Global.PlayerInfo.GameInfo.BuyFuHuoNextPlaneInGame = BuyFuHuoNextPlaneInGame;
        
		CurrMainPlaneIndex = 0;

        // Each player death reopens this dialog.
        Global.PlayerInfo.GameInfo.OnPlayerDied += ShowDialog;

        CurrMainShipInfo_Idx = Global.PlayerInfo.CurrentMainShip.Idx;

        //-------------------------------------
        int[] FavorPlaneArr = Global.FavorDataMng.GetDataArr();
        bool IsSelect_BattlePlane = false;
        // Only checks membership; the current aircraft may sit anywhere in the favourite array.
        for (int i = 0; i < FavorPlaneArr.Length; i++)
        {
            if (FavorPlaneArr[i] == Global.PlayerInfo.GameInfo.CurrentMainShipIdx)
            {
                IsSelect_BattlePlane = true;
            }
        }
        
        MainShipInfo CurrentMainShip = Global.PlayerInfo.Inventory.FindMainShip(Global.PlayerInfo.GameInfo.CurrentMainShipIdx);
        // Example: favourites {7, 3, -1} with current ship 3 give the list [3, 7]; with current
        // ship 9, which is not a favourite, they give [7, 3] and the current ship is not listed.
        if (IsSelect_BattlePlane) FavorListPlane.Add(CurrentMainShip);
        
        
        for (int i = 0; i < FavorPlaneArr.Length; i++)
        {
            // -1 marks an empty favourite slot and is never added.
            if (FavorPlaneArr[i] != -1)
            {
                // Skips the entry already placed first, so the current aircraft is not listed
                // twice.
                if (IsSelect_BattlePlane && FavorPlaneArr[i] == Global.PlayerInfo.GameInfo.CurrentMainShipIdx)
                    continue;

                MainShipInfo PlayerMainShip = Global.PlayerInfo.Inventory.FindMainShip(FavorPlaneArr[i]);
                FavorListPlane.Add(PlayerMainShip);
            }
        }

        AH_ChoicePlane_L  = ChoicePlane_L.GetComponent<ChoicePlane>();
        AH_ChoicePlane_R  = ChoicePlane_R.GetComponent<ChoicePlane>();
        AH_ChoicePlane_L.Init(FavorListPlane);
        AH_ChoicePlane_R.Init(FavorListPlane);
    }
    public void ShowDialog()
    {
        AllNewChild.SetActive(true);
        
        // Moves the panel back to x = 0, y = 0 within its parent while keeping its z.
        Vector3 pos = targetPanel.gameObject.transform.localPosition;
        pos.Set(0, 0, pos.z);
        targetPanel.gameObject.transform.localPosition = pos;

        targetPanel.gameObject.SetActiveRecursively(true);
        targetPanel.enabled = true;

        //---------
        AH_ChoicePlane_L.Set_PlanePrice(GetContinueDiamondPrice());
        AH_ChoicePlane_L.Set_ShipSprByCurrMainPlane();
        
        AH_ChoicePlane_R.Set_PlanePrice(GetContinueCorePrice());
        // A false result from showing entry 1 of the right panel is treated as having no second
        // aircraft, so only the left option is laid out.
        if (!AH_ChoicePlane_R.Set_ShipSprById(1))
            SetChoicePlane(EM_ChoicePlane.OnlyOnePlane);
        else
            SetChoicePlane(EM_ChoicePlane.MorePlane);
    }
    public void SetChoicePlane(EM_ChoicePlane _em)
    {
        if (_em == EM_ChoicePlane.OnlyOnePlane)
        {
            ChoicePlane_L.SetActive(true);
            ChoicePlane_R.SetActive(false);
            // A lone left option is centred horizontally; with two options they sit symmetrically
            // at x = -120 and x = 120.
            ChoicePlane_L.transform.localPosition = new Vector3(0, -100, 0);
        }
        else if (_em == EM_ChoicePlane.MorePlane)
        {
            ChoicePlane_L.SetActive(true);
            ChoicePlane_R.SetActive(true);
            ChoicePlane_L.transform.localPosition = new Vector3(-120, -100, 0);
            ChoicePlane_R.transform.localPosition = new Vector3(120, -100, 0);
        }
    }
    /// <summary>
    /// Comparison for List.Sort: entries with FavorCount -1 go after all others, other entries
    /// ascend by FavorCount, and two -1 entries ascend by Id. Example: counts 2 vs 5 give -1, -1 vs
    /// 5 gives 1, both -1 with Id 4 vs 9 gives -1; equal counts other than -1 give 0 without
    /// looking at Id.
    /// </summary>
    public static int SortByItem(MainShipInfo a, MainShipInfo b)
    {
		if(a.FavorCount != -1 || b.FavorCount != -1)
		{
	        if (a.FavorCount == -1)
	            return 1;
	        else  if (b.FavorCount == -1)
	            return -1;
	
	        else  if (a.FavorCount > b.FavorCount)
	            return 1;
	        else  if (a.FavorCount < b.FavorCount)
	            return -1;
		}
		else
		{
			if(a.FavorCount == b.FavorCount)
			{
		        if (a.Id > b.Id)
		            return 1;
		        else if (a.Id < b.Id)
		            return -1;
			}
		}
        return 0;
    }
    /// <summary>
    /// Gives up the run: fires OnGameOver, copies the player's HP into GameInfo, sets IsWinPass
    /// false, sends DestroyPlayer, hides the dialog and schedules RequestFinish.
    /// </summary>
    public void OnRequestResult()
    {
        if (Global.PlayerInfo.GameInfo.OnGameOver != null)
        {
            Global.PlayerInfo.GameInfo.OnGameOver();
        }
        GameObject PlayerPlane = GameObject.FindGameObjectWithTag("Player");
        if (PlayerPlane != null)
        {
            PlayerBehavior PlayerPlaneBehavior = PlayerPlane.GetComponent<PlayerBehavior>();
            // If the tagged player lacks PlayerBehavior or DamageInfo, the method returns here, so
            // the dialog stays open and no finish is scheduled; when no object is tagged Player
            // the HP step is skipped but the dialog still closes.
            if (null == PlayerPlaneBehavior)
                return;

            DamageInfo PlayerPlaneDamageInfo = PlayerPlaneBehavior.gameObject.GetComponent<DamageInfo>();
            if (null == PlayerPlaneDamageInfo)
                return;

            Global.PlayerInfo.GameInfo.fLastHP = PlayerPlaneDamageInfo.CurrentHp;
            Global.PlayerInfo.GameInfo.fLastMaxHP = PlayerPlaneDamageInfo.MaxHp;
            
            
            Global.PlayerInfo.GameInfo.IsWinPass = false;
            PlayerPlane.SendMessage("DestroyPlayer");
        }

       

        CloseDialog();

        // Invoke looks the method up by name, so renaming RequestFinish breaks this call without a
        // compile error.
        Invoke("RequestFinish", 2.5f);
    }
    public void CloseDialog()
    {
        CurrMainShipInfo_Idx = Global.PlayerInfo.CurrentMainShip.Idx;

        AllNewChild.SetActive(false);
    }

    /// <summary>
    /// Builds a RES_FINISHWARP locally from the finish request and current player state instead of
    /// calling NetPlayManager, then applies it as a success. Scores, cores and ids come from the
    /// request, crystals and stored item counts from the player, and the other fields are zero,
    /// false or null.
    /// </summary>
    void RequestFinish()
    {
        REQ_FINISH_V31 req = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
        // Shown here and hidden again by OnResFinishSuccess within the same call, matching the
        // Show/Hide pairing of the network finish paths.
        WaitNetworkMgr.Get.Show("REQ_FINISH", false);

        RES_FINISHWARP fakeRes = new RES_FINISHWARP();
        fakeRes.Star = 100;
        fakeRes.Core = req.core;
        fakeRes.Crystal = Global.PlayerInfo.Crystal;
        fakeRes.HighScore = req.get_score;
        fakeRes.HighScoreFlightID = 0;
        fakeRes.WeekHighScoreFlightID = 0;
        fakeRes.RecentScore = 0;
        fakeRes.NextStarSecond = 0;
        fakeRes.MessageCount = 0;
        fakeRes.Score = req.score;
        fakeRes.FriendScore = null;
        fakeRes.RefreshWeekRecord = false;
        fakeRes.GradeReward = false;
        fakeRes.LastRecentScore = 0;
        fakeRes.RewardGift = false;
        fakeRes.CoreKing = 0;
        fakeRes.ItemBossBomb = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.ScoreBonus);
        fakeRes.ItemBomb = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.BombOn);
        fakeRes.ItemHyperBooster = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.HyperBooster);
        fakeRes.ItemGigaBooster = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.GigaBooster);
        fakeRes.ItemSlowTime = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.SlowTime);
        fakeRes.CorePct = 0;
        fakeRes.ScorePct = 0;

        // Boss and enemy ids come from this run's request.
        fakeRes.BossID = req.boss_id;
        fakeRes.EnemyID = req.enemy_id;
        fakeRes.GetScore = req.get_score;
        fakeRes.GetCombo = req.get_combo;
        fakeRes.DestroyBossCount = req.boss_count;
        fakeRes.StageLevel = req.stage_level;
        fakeRes.HashCode = Global.PlayerInfo.GetHashCode().ToString();
        fakeRes.GroupKing = 0;
        fakeRes.IsGradeChange = false;
        fakeRes.CompleteEvent = null;
        fakeRes.ConditionList = null;
		fakeRes.HellModeLevel = 0;
        OnResFinishSuccess(fakeRes);
    }

    /// <summary>
    /// Same local finish as RequestFinish, but a win on the furthest reached story stage advances
    /// end_stage by one.
    /// </summary>
    public void F_RequestFinish( bool IsWin )
    {
		REQ_FINISH_V31 req = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
        // EASY and HELL never change end_stage; only other mode levels may.
        switch ((MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel)
        {
            case MODE_LEVEL_TYPE.EASY:
                break;
            case MODE_LEVEL_TYPE.HELL:
                break;
            default:
                {
                    // Example: selected stage 3 with highest passed stage 5 is a replay and leaves
                    // end_stage alone; selected 5 with highest passed 5 and IsWin true adds one to
                    // end_stage.
                    if (Global.PlayerInfo.nCurrentSelectStoryStageID < Global.PlayerInfo.nPassMaxStoryStageID) // 플레이했던 스테이지 
                    {
                        //업데이트 하지 않는다.
                    }
                    else
                    {
                        if (IsWin)
                            req.end_stage++;
                    }
                }
                break;
        }

        
        WaitNetworkMgr.Get.Show("REQ_FINISH", false);

        // Built field for field as in RequestFinish; keep the two in step when changing either.
        RES_FINISHWARP fakeRes = new RES_FINISHWARP();
        fakeRes.Star = 100;
        fakeRes.Core = req.core;
        fakeRes.Crystal = Global.PlayerInfo.Crystal;
        fakeRes.HighScore = req.get_score;
        fakeRes.HighScoreFlightID = 0;
        fakeRes.WeekHighScoreFlightID = 0;
        fakeRes.RecentScore = 0;
        fakeRes.NextStarSecond = 0;
        fakeRes.MessageCount = 0;
        fakeRes.Score = req.score;
        fakeRes.FriendScore = null;
        fakeRes.RefreshWeekRecord = false;
        fakeRes.GradeReward = false;
        fakeRes.LastRecentScore = 0;
        fakeRes.RewardGift = false;
        fakeRes.CoreKing = 0;
        fakeRes.ItemBossBomb = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.ScoreBonus);
        fakeRes.ItemBomb = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.BombOn);
        fakeRes.ItemHyperBooster = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.HyperBooster);
        fakeRes.ItemGigaBooster = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.GigaBooster);
        fakeRes.ItemSlowTime = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.SlowTime);
        fakeRes.CorePct = 0;
        fakeRes.ScorePct = 0;
        
        fakeRes.BossID = req.boss_id;
        fakeRes.EnemyID = req.enemy_id;
        fakeRes.GetScore = req.get_score;
        fakeRes.GetCombo = req.get_combo;
        fakeRes.DestroyBossCount = req.boss_count;
        fakeRes.StageLevel = req.stage_level;
        fakeRes.HashCode = Global.PlayerInfo.GetHashCode().ToString();
        fakeRes.GroupKing = 0;
        fakeRes.IsGradeChange = false;
        fakeRes.CompleteEvent = null;
        fakeRes.ConditionList = null;
        fakeRes.HellModeLevel = 0;
        OnResFinishSuccess(fakeRes);
	}

    /// <summary>
    /// Callback for the EASY and HELL network finish requests; same result handling as
    /// OnResFinishSuccess but without the result panel, and it loads the lobby only when
    /// CheckModeClear returns true.
    /// </summary>
    void OnResFinishModeSuccess(RES_FINISHWARP res_finish)
    {
        Global.PlayerInfo.IsHellStageClear = false;

        QFinishPacketUtil.Get.ClearInfo(true);

        WaitNetworkMgr.Get.Hide("REQ_FINISH");

        QUseNetworkHelper.Get.OnResFinishApplyFriend(res_finish);

        // Old rank info is requested before OnResFinishApplyMine and new rank info after it; keep
        // this order so the two reads fall on either side of the update.
        if (rankChangePanel != null)
            rankChangePanel.SendMessage("UpdateMyOldRankInfo");

        QUseNetworkHelper.Get.OnResFinishApplyMine(res_finish);

        if (rankChangePanel != null)
            rankChangePanel.SendMessage("UpdateMyNewRankInfo");

        Global.PlayerInfo.IsCrossMarketingPlay = true;
        if (CheckModeClear() == true)
        {
            GameObject loadingViewObj = GameObject.Find("UILoadingView");
            // Prefers the UILoadingView transition and falls back to loading the scene directly
            // when that object or component is missing.
            UILoadingView uiLoadingView = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
            if (uiLoadingView != null)
            {
                uiLoadingView.LoadingPop("RenewalLobbyScene");
            }
            else
            {
                Application.LoadLevelAsync("RenewalLobbyScene");
            }
        }
    }
    /// <summary>
    /// Applies a finish result for the normal mode, then shows the game-over text on the result
    /// panel and hides each item count.
    /// </summary>
    void OnResFinishSuccess(RES_FINISHWARP res_finish)
    {
        Global.PlayerInfo.IsHellStageClear = false;

        QFinishPacketUtil.Get.ClearInfo(true);

        WaitNetworkMgr.Get.Hide("REQ_FINISH");

        QUseNetworkHelper.Get.OnResFinishApplyFriend(res_finish);

        if (rankChangePanel != null)
            rankChangePanel.SendMessage("UpdateMyOldRankInfo");

        QUseNetworkHelper.Get.OnResFinishApplyMine(res_finish);

        if (rankChangePanel != null)
            rankChangePanel.SendMessage("UpdateMyNewRankInfo");

        Global.PlayerInfo.IsCrossMarketingPlay = true;

        if (resultPanel != null)
        {
            resultPanel.SendMessage("ShowGameOverText");

            GameObject itemGrid = Global.UtilFunction.GetChild(resultPanel, "ItemGrid");
			if(null != itemGrid)
			{
	            // Checkbox names are 1-based: a child count of 3 looks up Checkbox1 to Checkbox3;
	            // missing children are skipped.
	            for(int idx=0; idx<itemGrid.transform.GetChildCount(); idx++)
	            {
	                GameObject chkBox = Global.UtilFunction.GetChild(itemGrid, "Checkbox" + (idx + 1).ToString());
	                if(null != chkBox)
	                {
	                    GameObject itemCntTxt = Global.UtilFunction.GetChild(chkBox, "ItemCountLabel");
	                    if(null != itemCntTxt)
	                    {
	                        itemCntTxt.SetActiveRecursively(false);
	                    }
	
	                    GameObject itemCntSpr = Global.UtilFunction.GetChild(chkBox, "ItemCountSprite");
	                    if(null != itemCntSpr)
	                    {
	                        itemCntSpr.SetActiveRecursively(false);
	                    }
	                }
	            }
			}
        }
    }
    /// <summary>
    /// Failure handler for the network finish request. Code "99" shows the error and returns to the
    /// login scene on OK, "102" resets the client run timer and shows the long-play message, and
    /// any other code offers a retry through OnMsgBoxRes.
    /// </summary>
    void OnResFinishFailed(string code, string error)
    {
        WaitNetworkMgr.Get.Hide("REQ_FINISH");

        QFinishPacketUtil.Get.OnResFinishFailed(code, error);

        if (code == "99")
        {
            CommonMessageBox.Get.SendMsg(error, CommonMessageBox.MessageType.Message_OK, res_error_serverfixing);
        }
        else if (code == "102")
        {
            Global.ClientRuningTime.Reset();
            CommonMessageBox.Get.SendMsg(eMessage.MSG_LongTimeGamePlayOverText, CommonMessageBox.MessageType.Message_OK, Global.ClientRuningTime.OnMsgRev);
        }
        else
        {
            CommonMessageBox.Get.SendMsg(eMessage.MSG_ResultSyncFailed, CommonMessageBox.MessageType.Message_OK_NO, OnMsgBoxRes);
        }
    }
    /// <summary>
    /// Returns false as written, so OnResFinishModeSuccess does not load the lobby by itself.
    /// </summary>
    bool CheckModeClear()
    {
        return false;
    }
    void res_error_serverfixing(bool b)
    {
        QUseNetworkHelper.Get.InitLoginScene();
        Application.LoadLevel("LoginScene");
    }
    /// <summary>
    /// Yes retries the finish that matches the current mode level: EASY and HELL send the network
    /// request again, other modes rebuild the local result through RequestFinish. No sends the
    /// player to the lobby with the ranking panel selected.
    /// </summary>
    void OnMsgBoxRes(bool ok)
    {
        if (ok)
        {
            switch ((MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel)
            {
                case MODE_LEVEL_TYPE.EASY:
                    RequestEasyModeFinish();
                    break;
                case MODE_LEVEL_TYPE.HELL:
                    RequestHellModeFinish();
                    break;
                default:
                    RequestFinish();
                    break;
            }
        }
        else
        {
            GameObject loadingViewObj = GameObject.Find("UILoadingView");
            UILoadingView uiLoadingView = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
            Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Ranking;
            if (uiLoadingView != null)
            {
                uiLoadingView.LoadingPop("RenewalLobbyScene");
            }
            else
            {
                Application.LoadLevel("RenewalLobbyScene");
            }
        }
    }
    /// <summary>
    /// Sends the finish request to the server; OnResFinishModeSuccess or OnResFinishFailed hides
    /// the waiting indicator.
    /// </summary>
    public void RequestHellModeFinish()
    {
        REQ_FINISH_V31 req = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
        WaitNetworkMgr.Get.Show("REQ_FINISH", false);
        NetPlayManager.Get.RequestFinishWarp(req, OnResFinishModeSuccess, OnResFinishFailed);
    }
    /// <summary>
    /// Same request and callbacks as RequestHellModeFinish.
    /// </summary>
    public void RequestEasyModeFinish()
    {
        REQ_FINISH_V31 req = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
        WaitNetworkMgr.Get.Show("REQ_FINISH", false);
        NetPlayManager.Get.RequestFinishWarp(req, OnResFinishModeSuccess, OnResFinishFailed);
    }
    /// <summary>
    /// Purchase callback for the left revive. Any other product id only hides the waiting indicator
    /// and leaves the handlers subscribed. On a match it revives the current aircraft, sends a mode
    /// 2 relay with the crystal price and gives the player the Magnetic buff; crystals are not
    /// deducted locally on this path.
    /// </summary>
    public void OnSkyNetPurchase_LReliveSuccess(string featureID)
    {
		WaitNetworkMgr.Get.HideForce();
		if(featureID.Equals(LokiNet.ProductsEnum.Product_AirHunter_2.ToString()))
        {
			LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_LReliveSuccess;
			LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        	OnRequestContinue(true);

        	REQ_RELAYGAME relayGame	= new REQ_RELAYGAME();
            relayGame.accesstoken = Global.AccountInfo.AccessToken;
            relayGame.crystal = GetContinueDiamondPrice();
            relayGame.userid = Global.PlayerInfo.UserID;
            relayGame.mode = 2;

			GameObject player = GameObject.FindGameObjectWithTag("Player");
			BuffInfo.AddBuff(player, BuffInfo.Buff_Type.Magnetic);

            QUseNetworkHelper.Get.SendGoldContinue_YuanJi(relayGame);
        }
    }
    /// <summary>
    /// Purchase callback for the next-aircraft revive. On the matching product it unsubscribes,
    /// moves to the next favourite through OnRequestContinue(false), shows the purchase
    /// confirmation and sends a mode 1 relay with the core price.
    /// </summary>
    public void OnSkyNetPurchase_NextReliveSuccess(string featureID)
    {
		WaitNetworkMgr.Get.HideForce();

		if(featureID.Equals(LokiNet.ProductsEnum.Product_AirHunter_3.ToString())) 
        {
			LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_NextReliveSuccess;
			LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

			OnRequestContinue(false);

			QUseNetworkHelper.Get.ShowBuyOK();

			REQ_RELAYGAME relayGame	= new REQ_RELAYGAME();
			relayGame.accesstoken		= Global.AccountInfo.AccessToken;
			relayGame.Core				= GetContinueCorePrice();
			relayGame.userid			= Global.PlayerInfo.UserID;
			relayGame.mode				= 1;

			QUseNetworkHelper.Get.SendGoldContinue_NextPlane(relayGame);
		}
    }
	/// <summary>
	/// Removes all three handlers whichever purchase failed, so a failed left purchase also clears
	/// any right-side subscription.
	/// </summary>
	public void OnSkyNetPurchaseFailed(string sItemID)
	{
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_LReliveSuccess;
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_NextReliveSuccess;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

		QUseNetworkHelper.Get.ShowBuyFail();
	}

    /// <summary>
    /// Left option: revive the current aircraft for GetContinueDiamondPrice crystals. Example: with
    /// 150 crystals and a price of 200 it starts a purchase and returns; with 250 it deducts to 50,
    /// revives and sends a mode 2 relay.
    /// </summary>
    public void ContinueTurningPoint_L()
    {
        if (Global.PlayerInfo.Crystal < GetContinueDiamondPrice())
        {
            // Removing before adding keeps exactly one subscription of each handler, even if the
            // button is pressed again while a purchase is pending.
            LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_LReliveSuccess;
            LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
            
            LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchase_LReliveSuccess;
            LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
            
            WaitNetworkMgr.Get.Show("Payment", false);
            LokiNet.PurchaseProduct(LokiNet.ProductsEnum.Product_AirHunter_2.ToString());
			
			Debug.LogError("_____ContinueTurningPoint_L______");
            return;
        }

        Global.PlayerInfo.Crystal -= GetContinueDiamondPrice();

        OnRequestContinue(true);
		
        REQ_RELAYGAME relayGame	= new REQ_RELAYGAME();
        relayGame.accesstoken = Global.AccountInfo.AccessToken;
        relayGame.crystal = GetContinueDiamondPrice();
        relayGame.userid = Global.PlayerInfo.UserID;
        relayGame.mode = 2;

		QUseNetworkHelper.Get.SendGoldContinue_YuanJi(relayGame);
    }
    /// <summary>
    /// With a next favourite available, the next-aircraft revive always goes through an in-app
    /// purchase; otherwise, with enough cores, it sends a core continue and revives the current
    /// aircraft.
    /// </summary>
    public void ContinueTurningPoint_R()
    {
        // Example: a right-panel list [3, 7] goes straight to purchase; a single-entry list falls
        // through to the core check.
        if(AH_ChoicePlane_R.FavorListPlane.Count >= 2)
        {
            LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchase_NextReliveSuccess;
            LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
            
            LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchase_NextReliveSuccess;
            LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
            
            WaitNetworkMgr.Get.Show("Payment", false);
						LokiNet.PurchaseProduct( LokiNet.ProductsEnum.Product_AirHunter_3.ToString() );
			
			Debug.LogError("_____AirHunter_NextRelive______");
            return;
        }

        // With fewer than two favourites and too few cores, the press does nothing and shows no
        // message.
        if (Global.PlayerInfo.Core < GetContinueCorePrice())
            return;

        REQ_RELAYGAME relayGame = new REQ_RELAYGAME();
        relayGame.accesstoken = Global.AccountInfo.AccessToken;
        relayGame.Core = GetContinueCorePrice();
        relayGame.userid = Global.PlayerInfo.UserID;
        relayGame.mode = 1;

        QUseNetworkHelper.Get.SendGoldContinue_NextPlane(relayGame);

        Global.PlayerInfo.Core -= GetContinueCorePrice();
        // Passes true, so this core path revives the current aircraft rather than switching.
        OnRequestContinue(true );
    }

	void BuyFuHuoYuanJiInGame()
	{
		OnRequestContinue( true );
	}
	void BuyFuHuoNextPlaneInGame()
	{
		OnRequestContinue( false);
	}
	/// <summary>
	/// Both continue prices are fixed at 200; ShowDialog and every buy path read them from here.
	/// </summary>
	int GetContinueDiamondPrice()
	{
		return 200;
    }
	int GetContinueCorePrice()
	{
		return 200;
	}
    public void RequestGoldContinue()
    {
    }

    /// <summary>
    /// Moves to the next favourite: with at least two entries, the ship at index 1 becomes the
    /// current main ship and both panels' RemoveIndex is called. Example: list [3, 7, 5] makes ship
    /// 7 current. With fewer entries it closes the dialog and returns false.
    /// </summary>
    public bool ContinueWithRightSelectionPlane()
    {
        if ( AH_ChoicePlane_R.FavorListPlane.Count >=2 )
        {
            Global.PlayerInfo.GameInfo.CurrentMainShipIdx = AH_ChoicePlane_L.FavorListPlane[1].Idx;
            CurrMainShipInfo_Idx                          = AH_ChoicePlane_R.FavorListPlane[1].Idx;
            
            AH_ChoicePlane_R.RemoveIndex();
            AH_ChoicePlane_L.RemoveIndex();
            return true;
        }

        Debug.Log(".........?????????????????????.........!");
        CloseDialog();
        return false;
    }
    
    /// <summary>
    /// True restores CurrMainShipInfo_Idx as the current ship; false tries the next favourite and
    /// stops before OnContinueSuccess when there is none.
    /// </summary>
    public void OnRequestContinue(bool Is_Left)
    {
        if ( Is_Left )
            Global.PlayerInfo.GameInfo.CurrentMainShipIdx = CurrMainShipInfo_Idx;
        else if(!ContinueWithRightSelectionPlane())
            return;

        OnContinueSuccess();
    }

    /// <summary>
    /// Fires OnContinueGame when it has listeners, refills the HUD HP display when that object
    /// exists, then hides the dialog.
    /// </summary>
    void OnContinueSuccess()
    {
        if (Global.PlayerInfo.GameInfo.OnContinueGame != null)
            Global.PlayerInfo.GameInfo.OnContinueGame();


	    // Found by full hierarchy path, so moving or renaming the HUD objects silently skips the
	    // refill.
	    GameObject FullHpObj = GameObject.Find("UIRoot/MainUICamera/HUD/Player_Hp");
	    if (FullHpObj != null)
	    {
	        FullHpObj.GetComponent<HUD_PlayerHp>().FullPlayerHpShow();
	    }		

        CloseDialog();
    }
}

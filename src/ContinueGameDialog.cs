/*
 * Runs the countdown dialog that lets a run continue with another plane or ends it. ShowDialog
 * first decides whether to end the run or to open the panel after a delay. show then fills the
 * panel for a free continue or a gold continue, while Update counts ten seconds down, voicing and
 * animating each whole second, and forces OnRequestContinue at zero. Choosing a centred plane
 * swaps in that ship and fires OnContinueGame. Ending sends a finish request whose success applies
 * rankings, and m_bModeFinish remembers which request went out so a failed one can be retried the
 * same way.
 */
using UnityEngine;

public class ContinueGameDialog : MonoBehaviour
{
	public UIPanel					targetPanel = null;
	public UILabel					dialogTitle = null;
	public UILabel					dialogInfoMsg = null;
	public UILabel					dialogTagInfo = null;
	public UILabel					dialogPlaneInfo = null;	
	public UILabel					GoldPriceLabel = null;
	public UILabel					ContinueCountLabel = null;	
	public tk2dTextMesh				tkdialogSelectTime = null;
	public UISprite					ContinueSprite = null;
	public UISprite					GoButtonBack = null;
	public UISlicedSprite 			GoButtonNonMoneyBack = null;
	public UIButton					GoButton = null;
	public GameObject				resultPanel = null;
	public GameObject				rankChangePanel = null;
	public GameObject 				GoldIconSprite = null;

	public UILabel 					_New_dialogTitle = null;
	public UILabel 					_New_ContinueCountLabel = null;
	
	//For New NGUI Label setup
	private int 					m_iGoldCount = 0;
	private string 					SoundName;

	private bool 					IsNewChild = false;

	/// <summary>
	/// Seconds left on the countdown. Update lowers it and clamps it at 0, which lets
	/// OnRequestContinue test it with == 0.0f.
	/// </summary>
	private float 					chooseTime = 10.0f;
	/// <summary>
	/// The next whole second whose count sound plays. CheckCount compares it with the rounded-up
	/// time, so each number sounds once.
	/// </summary>
	private float 					nextChooseTime = 10.0f;
	/// <summary>
	/// The label scale, captured once in Start. SetCount doubles it and ChangeScaleCount shrinks
	/// the label back towards it.
	/// </summary>
	private Vector3 				originCountScaletk = new Vector3();
	private float 					ScaleSpeedtk = 100.0f;
	/// <summary>
	/// True after an easy or hell mode finish request and false after the plain result request.
	/// OnMsgBoxRes uses it to pick the retry.
	/// </summary>
	private bool 					m_bModeFinish = false;

	// Use this for initialization
	void Start ()
	{
		SetOriginCountScale();
		CloseDialog();
	}
	
	public void ShowDialog()
	{
		// A run with no plane centred in the picker ends at once through the result flow.
		if(false == SLevelPlaneCheck())
		{
			// 비행기를 선택하지 않으면 
			OnRequestResult();
			return;
		}
			
		int nContinueCount = Global.PlayerInfo.GameInfo.ContinueChance;
		// With no free continues and no gold continues left, the game-over callback fires and the
		// finish request goes out 2.5 s later without the panel ever showing.
		if(0>=nContinueCount && 0 >= m_iGoldCount)
		{
			// 골드량으로 재시도하지않고 모두 sold out일경우
			if (null != Global.PlayerInfo.GameInfo.OnGameOver)
			{
				Global.PlayerInfo.GameInfo.OnGameOver();
			}

			Invoke("RequestFinish", 2.5f);
			
			return;
		}
		
		// Invoke finds the method by its name, so renaming show breaks this call without any
		// compile error. The panel appears 1.5 s later.
		Invoke
		(
			"show",
			1.5f
		);
		}

	private void GotoLoginScene()
	{
		GameObject loadingViewObj = GameObject.Find("UILoadingView");
		UILoadingView loadingview = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
		if(loadingview != null)
		{
			loadingview.LoadingPop("LoginScene");
		}
		else
		{
			Application.LoadLevel("LoginScene");
		}
	}

	// Dialog Show
	// UserSelect
	private void show()
	{
		// Restarts the countdown; Update keeps running while this object is active, so chooseTime
		// and the count it sounds next have to be refilled here before the dialog is shown.
		chooseTime = 10.0f;
		nextChooseTime = 10.0f;
		
		// Moves the panel back to the origin in x and y and keeps its depth.
		Vector3 position = targetPanel.gameObject.transform.localPosition;
		position.Set(0.0f,0.0f,position.z);
		targetPanel.gameObject.transform.localPosition = position;
		targetPanel.gameObject.SetActiveRecursively(true);
		targetPanel.enabled = true;
		 foreach ( UIPanel panels in targetPanel.GetComponentsInChildren<UIPanel>())
		{
			panels.enabled = true;
		}
		
		dialogInfoMsg.text	= Global.GameDataMgr.FindUIText(eUIText.MSG_TagSelectText).Context;			
		
		// Set label values
		if(Global.PlayerInfo.GameInfo.ContinueChance <= 0)
		{
			

			if(IsNewChild)
			{
				if ( _New_dialogTitle != null)
				{
					_New_dialogTitle.text = Global.GameDataMgr.FindUIText(eUIText.MSG_TagTitleText2).Context;
				}
				if ( _New_ContinueCountLabel != null)
				{
					_New_ContinueCountLabel.text = m_iGoldCount.ToString();
				}
			}

			dialogTitle.text	= Global.GameDataMgr.FindUIText(eUIText.MSG_TagTitleText2).Context;
			dialogTagInfo.text	= QGameDataMgr.Get.FindUIText(eUIText.MSG_TagCountText).Context;
			dialogInfoMsg.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_TagSelectText2).Context;
			ContinueCountLabel.text = m_iGoldCount.ToString();
			
			// The extra plane notice is shown only in hell mode.
			if(SetupDataInfo.Get.ModeLevel == (int)MODE_LEVEL_TYPE.HELL)
			{
				dialogPlaneInfo.gameObject.SetActiveRecursively(true);
				dialogPlaneInfo.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_TagSelectText3).Context;
			}
			else
			{
				dialogPlaneInfo.gameObject.SetActiveRecursively(false);

			}
			
			int nContinuePrice = GetContinuePrice();
			// Without enough Core, the no-money backing replaces the Go button.
			if(Global.PlayerInfo.Core < nContinuePrice)
			{
				GoButtonNonMoneyBack.gameObject.SetActiveRecursively(true);
				GoButton.gameObject.SetActiveRecursively(false);
				
			}
			else
			{
				// The Go button is re-activated with its children only when it is already active,
				// so a button hidden by the no-money case stays hidden here.
				if(GoButton.gameObject.active)
				{
					GoButton.gameObject.SetActiveRecursively(true);
				}
				GoButtonNonMoneyBack.gameObject.SetActiveRecursively(false);
				
				
				GoldPriceLabel.text = nContinuePrice.ToString();
				// In the gold layout the continue sprite sits higher and is smaller (96 by 28)
				// than in the free layout (105 by 30).
				Vector3 PosContinue = ContinueSprite.transform.localPosition;
				PosContinue.Set(0.5f,6.319672f,-2);
				ContinueSprite.transform.localPosition = PosContinue;
				Vector2 scaleContinue = ContinueSprite.transform.localScale;
				scaleContinue.Set(96,28);
				ContinueSprite.transform.localScale = scaleContinue;
			}
		}
		else
		{
			
			if(IsNewChild)
			{
				if ( _New_dialogTitle != null)
				{
					_New_dialogTitle.text = Global.GameDataMgr.FindUIText(eUIText.MSG_TagTitleText).Context;
				}
				if ( _New_ContinueCountLabel != null)
				{
					_New_ContinueCountLabel.text = Global.PlayerInfo.GameInfo.ContinueChance.ToString();
				}
			}
			dialogTitle.text	= Global.GameDataMgr.FindUIText(eUIText.MSG_TagTitleText).Context;
			dialogTagInfo.text	= Global.GameDataMgr.FindUIText(eUIText.MSG_TagCountText).Context;
			ContinueCountLabel.text = Global.PlayerInfo.GameInfo.ContinueChance.ToString();
			if(SetupDataInfo.Get.ModeLevel == (int)MODE_LEVEL_TYPE.HELL)
			{
				dialogPlaneInfo.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_TagSelectText3).Context;
			}
			else
			{
				dialogPlaneInfo.gameObject.SetActiveRecursively(false);
			}
			// For a free continue, the gold icon, the price and the no-money backing are all
			// hidden.
			GoButton.enabled = true;
			GoldIconSprite.SetActiveRecursively(false);
			GoldPriceLabel.gameObject.SetActiveRecursively(false);
			GoButtonNonMoneyBack.gameObject.SetActiveRecursively(false);
			Vector3 PosContinue = ContinueSprite.transform.localPosition;
			PosContinue.Set(0.5f,-3,-140);
			ContinueSprite.transform.localPosition = PosContinue;
			Vector2 scaleContinue = ContinueSprite.transform.localScale;
			scaleContinue.Set(105,30);
			ContinueSprite.transform.localScale = scaleContinue;
		}
	}
	
	public void ContinueTurningPoint()
	{
		// GOLD CONTINUE
		if(Global.PlayerInfo.GameInfo.ContinueChance <= 0)
		{
			// A gold continue needs a centred plane and enough Core. Otherwise the press does
			// nothing and the countdown keeps running.
			if(false == SLevelPlaneCheck())
			{
				return;
			}
			
			if(Global.PlayerInfo.Core < GetContinuePrice())
			{
				return;
			}
			
			// One gold continue is used up before the request is sent.
			m_iGoldCount--;

			RequestGoldContinue();
		}
		// COUNTINUE
		else
		{
			OnRequestContinue();
		}
	}
	
	private int GetContinuePrice()
	{
		return 0;
	}
	
	public void CloseDialog()
	{
		targetPanel.gameObject.SetActiveRecursively(false);
		targetPanel.enabled = false;
	}
	
	public bool SLevelPlaneCheck()
	{
		// GetComponentInChildren skips inactive objects, so the dialog is switched on for the
		// lookup. Every return path restores its earlier active state.
		bool bActive = transform.gameObject.active;
		if(!bActive){
			transform.gameObject.SetActiveRecursively(true);
			}
		
		UICenterOnChild centerOnChild = GetComponentInChildren<UICenterOnChild>();
		if(null == centerOnChild)
		{
			if(!bActive)
				transform.gameObject.SetActiveRecursively(false);
			return false;
		}
		
		// Recenter refreshes centeredObject to the plane now nearest the centre before it is read.
		centerOnChild.Recenter();
		
		GameObject nowPlane = centerOnChild.centeredObject;		
		if(null == nowPlane)
		{
			if(!bActive)
				transform.gameObject.SetActiveRecursively(false);
			return false;
		}
		
		if(!bActive)
			transform.gameObject.SetActiveRecursively(false);

		return true;
	}
	
	public void OnRequestContinue()
	{
		// Once the timer has reached exactly zero with no free continues left, the run ends
		// instead of continuing.
		if(Global.PlayerInfo.GameInfo.ContinueChance <= 0 && chooseTime == 0.0f)
		{
			OnRequestResult();
			return;
		}
		
		// The start sound plays before the checks, so it sounds even when the chosen plane is then
		// refused.
		QSoundMgr.Get.Play("Sound/Sound/Start_Obj",false);
		UICenterOnChild centerOnChild = GetComponentInChildren<UICenterOnChild>();
		if(null == centerOnChild)
		{
			return;
		}
		centerOnChild.Recenter();
		
		GameObject nowPlane = centerOnChild.centeredObject;		
		if(null == nowPlane)
		{
			return;
		}
		
		
		
		MAIN_PLANE_TYPE planeType = nowPlane.GetComponent<ContinueGridPlaneItem>().planeType;
		
		QDataPlaneAbility planeData =  QGameDataMgr.Get.FindPlaneAbilityData(planeType);
		MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShipByDataId(planeData.PlaneID);
		// A locked ship, or one already used this run, is refused and the dialog stays open.
		if( ship.IsLocked)
		{
			return;
		}
		
		if(Global.PlayerInfo.GameInfo.UsedMainShip.Contains(ship.Detail.PlaneType))
		{
			// 이토록 쓰인 비행기는 아예 무시
			return;
		}
		// The ship is selected by its index, then OnContinueSuccess lets the game resume and
		// closes the dialog.
		Global.PlayerInfo.GameInfo.CurrentMainShipIdx = ship.Idx;
        OnContinueSuccess();
	}
	
	public void OnRequestResult()
	{
		// The steps run in order: game-over callback, save the ship's last HP, destroy the player,
		// close the dialog, then request the finish 2.5 s later.
		if (null != Global.PlayerInfo.GameInfo.OnGameOver)
		{
			Global.PlayerInfo.GameInfo.OnGameOver();
		}

		GameObject objPlayer = GameObject.FindGameObjectWithTag("Player");
		
		PlayerBehavior playerBehavior = objPlayer.GetComponent<PlayerBehavior>();
		if(null == playerBehavior)
		{
			return;
		}
		DamageInfo playerHp = playerBehavior.gameObject.GetComponent<DamageInfo>();
		
		if(null == playerHp)
		{
			return;
		}

		// Last HP and max HP are stored before the player is sent DestroyPlayer.
		Global.PlayerInfo.GameInfo.fLastHP = playerHp.CurrentHp;
		Global.PlayerInfo.GameInfo.fLastMaxHP = playerHp.MaxHp;
				
				
		Global.PlayerInfo.GameInfo.IsWinPass = false;
		
		if( objPlayer != null )
		{
			// SendMessage reaches any component on the player that has a DestroyPlayer method.
			objPlayer.SendMessage("DestroyPlayer");
		}
		
		CloseDialog();		

		Invoke("RequestFinish", 2.5f);
	}

	void OnContinueSuccess()
	{
		if(null != Global.PlayerInfo.GameInfo.OnContinueGame)
			Global.PlayerInfo.GameInfo.OnContinueGame();
		CloseDialog();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// smoothDeltaTime evens out frame spikes. The clamp holds the value at 0, so the zero
		// checks stay exact.
		chooseTime -= Time.smoothDeltaTime;
		chooseTime = Mathf.Max(chooseTime, 0.0f);
	    // Ceil shows whole seconds, so 9.3 seconds remaining displays as 10. This branch is taken
	    // only when the time is exactly 0.
	    if(Mathf.Ceil(chooseTime) == 0)
		{
			// At zero this call repeats on every frame while the component keeps updating.
			OnRequestContinue();
		}
		else
		{
			tkdialogSelectTime.text = string.Format("{0}", (int)Mathf.Ceil(chooseTime));
			tkdialogSelectTime.Commit();
		ContinueCountAnimation();
		
		}
	}
	//For New title or button
	private void ContinueCountAnimation()
	{
		CheckCount();
		ChangeScaleCount();
	}
	
	private void SetOriginCountScale()
	{
		originCountScaletk = tkdialogSelectTime.transform.localScale;
	}
	//For New Count Animation
	private void CheckCount()
	{
		// 중복방지 및  리셋 
		if(nextChooseTime == (int)Mathf.Ceil(chooseTime))
		{
			// Trace: nextChooseTime is 10 and the time rounds up to 10, so Count_10 plays and
			// nextChooseTime becomes 9. Later the time rounds up to 9, Count_9 plays, and so on.
			SoundName = string.Format("Sound/Sound/Count_{0}_Obj",nextChooseTime);
			QSoundMgr.Get.Play(SoundName,false);
			nextChooseTime = (int)Mathf.Ceil(chooseTime) - 1;
			SetCount();
		}
	}
	//Set Label Scale
	private void SetCount()
	{
		// Each new number restarts the pop: the scale jumps to double and the shrink starts again
		// at high speed.
		ScaleSpeedtk = 10000.0f;
		tkdialogSelectTime.transform.localScale = originCountScaletk*2.0f;
		tkdialogSelectTime.Commit();
	}
	//Label animation 
	private void ChangeScaleCount()
	{
		// Change Scale Size Label To origin scale 
		if(tkdialogSelectTime.transform.localScale.x >= originCountScaletk.x)
		{
			// The speed grows by 1500 per second, so the shrink speeds up. It stops as soon as x
			// drops below the original, which can leave the label slightly under its original
			// size.
			ScaleSpeedtk += (Time.smoothDeltaTime*1500.0f);
			tkdialogSelectTime.transform.localScale = new Vector3(tkdialogSelectTime.transform.localScale.x - ((Time.smoothDeltaTime)*ScaleSpeedtk), tkdialogSelectTime.transform.localScale.y - ((Time.smoothDeltaTime)*ScaleSpeedtk), tkdialogSelectTime.transform.localScale.z);
			tkdialogSelectTime.Commit();
		}
	}
	
	public void RequestGoldContinue()
	{
		// Asks the server for a gold continue, charging the continue price for this user and mode.
		REQ_RELAYGAME req_packet = new REQ_RELAYGAME();
		
		req_packet.accesstoken = Global.AccountInfo.AccessToken;
		req_packet.Core = GetContinuePrice();
		req_packet.userid = Global.PlayerInfo.UserID;
		req_packet.mode = SetupDataInfo.Get.ModeLevel;
		QUseNetworkHelper.Get.SendGoldContinue(req_packet);
	}
	
	public void RequestHellModeFinish()
	{
		// Hell and easy mode finishes send the same request as RequestFinish, but success goes to
		// OnResFinishModeSuccess, which leaves the result panel alone.
		REQ_FINISH_V31 req_finish = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
		m_bModeFinish = true;

		WaitNetworkMgr.Get.Show("REQ_FINISH", false);
		NetPlayManager.Get.RequestFinishWarp(req_finish, OnResFinishModeSuccess, OnResFinishFailed);
	}
	
	public void RequestEasyModeFinish()
	{
		REQ_FINISH_V31 req_finish = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
		m_bModeFinish = true;

		WaitNetworkMgr.Get.Show("REQ_FINISH", false);
		NetPlayManager.Get.RequestFinishWarp(req_finish, OnResFinishModeSuccess, OnResFinishFailed);
	}
	
	private void RequestFinish()
	{
		REQ_FINISH_V31 req_finish = Global.PlayerInfo.GameInfo.MakeFinishWarpRequest();
		m_bModeFinish = false;

		WaitNetworkMgr.Get.Show("REQ_FINISH", false);
		NetPlayManager.Get.RequestFinishWarp(req_finish, OnResFinishSuccess, OnResFinishFailed);
	}

	void res_error_serverfixing(bool b)
	{
		QUseNetworkHelper.Get.InitLoginScene();
		Application.LoadLevel("LoginScene");
	}
	
	private void OnResFinishFailed(string code, string error)
	{
		WaitNetworkMgr.Get.Hide("REQ_FINISH");
		QFinishPacketUtil.Get.OnResFinishFailed(code, error);
        // Code 99 returns to login on OK. Code 102 resets the client run timer and shows the
        // long-play message. Any other code offers a retry.
        if (code == "99")
		{// server fixing: on OK, go back to login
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
	
	private void OnMsgBoxRes(bool ok)
	{
		if(ok)
		{
			// A retry sends the failed finish request again: the result request after a death, the
			// current mode's request after a mode finish.
			switch(m_bModeFinish ? (MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel : MODE_LEVEL_TYPE.NORMAL)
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
			// Declining goes to the lobby on the ranking panel, through the loading view when one
			// exists.
			GameObject loadingViewObj = GameObject.Find("UILoadingView");
			UILoadingView loadingview = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
			Global.LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Ranking;
			if(loadingview != null)
			{
				loadingview.LoadingPop("RenewalLobbyScene");
			}
			else
			{
				Application.LoadLevel("RenewalLobbyScene");
			}
		}
	}
	
	private bool CheckModeClear()
	{
		return false;
	}
	
	
	private void OnResFinishModeSuccess(RES_FINISHWARP res_finish)
	{
		Global.PlayerInfo.IsHellStageClear = false;

		QFinishPacketUtil.Get.ClearInfo(true);
		WaitNetworkMgr.Get.Hide("REQ_FINISH");
		
		// apply my ranking
		QUseNetworkHelper.Get.OnResFinishApplyFriend(res_finish);
		// Old rank info is captured after the friend data is applied but before the player's own
		// result is. This lets rankChangePanel compare before and after.
		if (rankChangePanel != null)
		{
			rankChangePanel.SendMessage("UpdateMyOldRankInfo");
		}
		
		QUseNetworkHelper.Get.OnResFinishApplyMine(res_finish);
		if (rankChangePanel != null)
		{
			rankChangePanel.SendMessage("UpdateMyNewRankInfo");
		}
		
		Global.PlayerInfo.IsCrossMarketingPlay = true;
		
		if (CheckModeClear())
		{
			GameObject loadingViewObj = GameObject.Find("UILoadingView");
			UILoadingView loadingview = loadingViewObj != null ? loadingViewObj.GetComponent<UILoadingView>() : null;
			if(loadingview != null)
			{
				loadingview.LoadingPop("RenewalLobbyScene");
			}
			else
			{
				Application.LoadLevelAsync("RenewalLobbyScene");
			}
		}
	}
	
	private void OnResFinishSuccess(RES_FINISHWARP res_finish)
	{
		Global.PlayerInfo.IsHellStageClear = false;
		
		QFinishPacketUtil.Get.ClearInfo(true);
		WaitNetworkMgr.Get.Hide("REQ_FINISH");
		
		// apply my ranking
		QUseNetworkHelper.Get.OnResFinishApplyFriend(res_finish);
		// This follows the same order as the mode handler: old rank, then the player's own result,
		// then new rank.
		if (rankChangePanel != null)
		{
			rankChangePanel.SendMessage("UpdateMyOldRankInfo");
		}
		
		QUseNetworkHelper.Get.OnResFinishApplyMine(res_finish);
		if (rankChangePanel != null)
		{
			rankChangePanel.SendMessage("UpdateMyNewRankInfo");
		}
		
		Global.PlayerInfo.IsCrossMarketingPlay = true;
				
		// The result panel shows the game-over text. It then hides the item count label and sprite
		// under each of ItemGrid's children Checkbox1 to CheckboxN, where N is ItemGrid's child
		// count.
		if (resultPanel != null)
		{
			resultPanel.SendMessage("ShowGameOverText");
			
			GameObject itemcheckbox = Global.UtilFunction.GetChild(resultPanel, "ItemGrid");
			if (null != itemcheckbox)
			{
				for(int i = 0; i < itemcheckbox.transform.GetChildCount(); i ++)
				{
					GameObject child = Global.UtilFunction.GetChild(itemcheckbox, "Checkbox" + (i+1).ToString());
					if (null != child)
					{
						GameObject childlabel = Global.UtilFunction.GetChild(child, "ItemCountLabel");
						if (null != childlabel)
						{
							childlabel.SetActiveRecursively(false);
						}
						GameObject childsprite = Global.UtilFunction.GetChild(child, "ItemCountSprite");
						if (null != childsprite)
						{
							childsprite.SetActiveRecursively(false);
						}
					}
				}
			}
		}
	}
	
	public void ContinueDataInit()
	{
	}
}

/*
 * Drives the end-of-stage result display, and in its mode switches only HELL mode has any effect.
 * CheckClearForMode records whether the clear unlocks a new hell level or is a plain stage clear,
 * ends any active item, and calls ShowAllClearInfoDelay. That starts a timed chain run through
 * Invoke: the clear panel after 2 seconds, then the next-level panel, the parts list or the close
 * step. Each step is reached by its method name as a string, so renaming these private methods
 * breaks the chain without a compile error.
 */
using UnityEngine;

public class AllClearHandler : MonoBehaviour {
	
	public GameObject EasyModeClearPanel;
	public GameObject EasyModeExitPanel;
	public GameObject ClearPhasePanel;
	public GameObject NextPhasePanel;
    public GameObject HellModeClear;
    public GameObject HellModeNextLevel;
	
    public bool isAllClear = false;
    public bool isGiveTimeScore = false;

	public UILabel EasyComboResultLabel;
	public UILabel EasyGetScoreResultLabel;
	public UILabel EasyGolobbyResultLabel;
	
	public UILabel ClearLevelLabel;
	public UILabel StageResultLabel;
	public UILabel ComboResultLabel;
	public UILabel GetScoreResultLabel;
	public UILabel GetGoldResultLabel;
	
	public UILabel NextLevelLabel;
	
	public UILabel GetScoreBonusValueLabel;
	public UILabel GetGoldBonusValueLabel;
    public GameObject[] Effect;

	private bool isArrivePlayer = false;

	// Use this for initialization
	void Start () 
    {
	}
	
	
	/// <summary>
	/// Returns true, so the guard in CloseAllClearInfo lets the close proceed.
	/// </summary>
	private bool CheckPlayerArrive()
	{
		return true;
	}

	private void GameOverPlayer()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void CheckClearForMode()
	{
		switch( (MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel )
		{ 
			case MODE_LEVEL_TYPE.EASY:
			{
			}break;
			case MODE_LEVEL_TYPE.HELL:
			{
                // Equal max and current level means the highest unlocked level was just cleared,
                // so both level-up flags are set and IsHellModeNewLevel later sends
                // ShowHellStageClearInfo down the next-stage path; any lower level only marks the
                // stage cleared.
                if (Global.PlayerInfo.HellModeMaxLevel == Global.PlayerInfo.HellModeCurrentLevel)
                {
                    Global.PlayerInfo.GameInfo.IsHellModeLevelUpdate = true;
                    Global.PlayerInfo.IsHellModeNewLevel = true;
                }
                else
                {
                    Global.PlayerInfo.IsHellStageClear = true;
                }
                
                // UseActiveItem is a callback that may be unset; it is called with false to end
                // the item before the results appear.
                if( Global.PlayerInfo.GameInfo.UseActiveItem != null )
                {
                    Global.PlayerInfo.GameInfo.UseActiveItem( false );
                }
                ShowAllClearInfoDelay();
           }break;
		}
	}

	string GetUItextForIndex( eUIText index )
	{
		return string.Empty;
	}
	
	string GetAllClearStageString()
	{
		return string.Empty;
	}
	
	string GetNextStageString()
	{
		return string.Empty;
	}
	
	void SetAllClearInfo()
	{
	}
	
	public void ShowAllClearInfoDelay()
	{
        isGiveTimeScore = false;
		
		switch( (MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel )
		{ 
			case MODE_LEVEL_TYPE.EASY:
			{
			}break;
			case MODE_LEVEL_TYPE.HELL:
			{
                // Runs ShowHellStageClearInfo 2 seconds later; the string must match the method
                // name exactly, because Invoke finds it by name at run time.
                Invoke("ShowHellStageClearInfo", 2f); 
			}break; 
		}					
	}
	
	public void SetEasyClearInfo()
	{
	
	}
	
	public void ShowEasyClearInfo()
	{
	}
	
	private void ShowEasyExitInfo()
	{
	}
	
	private void ShowAllClearInfo()
	{
	}
	private void ShowNextPhaseInfo()
	{
	}
	
    private void ShowHellStageClearInfo()
    {
        HellStageClear myClear = HellModeClear.GetComponent<HellStageClear>();

        myClear.Show();
        // Effect must hold at least 12 entries, since indices 8 to 11 are used here and in
        // ShowHellNextStage.
        Effect[8].active = true;
        Effect[9].active = true;
        BroadcastMessage("StartAnimation", SendMessageOptions.DontRequireReceiver);
        HellModeClear.SetActiveRecursively(true);

        // Timing after the clear panel: a new level waits 6 seconds for the next-stage panel,
        // which then waits 3 more; otherwise the parts list or closing follows after 3 seconds.
        if (Global.PlayerInfo.IsHellModeNewLevel == true)
        {
            Invoke("ShowHellNextStage", 6f);
        }
        else if (Global.PlayerInfo.GameInfo.GetTakePartsList().Count> 0 )
        {
            Invoke("ShowGetPartsList", 3f);
        }
        else
        {
            Invoke("CloseAllClearInfo", 3f);
        }
    }

    private void ShowHellNextStage()
    {
        HellModeClear.SetActiveRecursively(false);
        Effect[10].active = true;
        Effect[11].active = true;
        BroadcastMessage("StartAnimation", SendMessageOptions.DontRequireReceiver);

        HellModeNextLevel.SetActiveRecursively(true);
        
        HellNextStagePanel _NextStage = HellModeNextLevel.GetComponent<HellNextStagePanel>();

        // Effects 10 and 11 were just switched on; they are switched off again when the panel's
        // ClearInfoCount label is empty, so they stay on only when it has text.
        if (string.IsNullOrEmpty(_NextStage.ClearInfoCount.text))
        {
            Effect[10].active = false;
            Effect[11].active = false;
        }
        
        if (Global.PlayerInfo.GameInfo.GetTakePartsList().Count> 0 )
        {
            Invoke("ShowGetPartsList", 3f);
        }
        else
        {
            Invoke("CloseAllClearInfo", 3f);
        } 
    }

    private void ShowGetPartsList()
    {
        GameObject resultPanelObj = Global.UtilFunction.GetChild_AtMainGame("IngameResultPanel");

        if (resultPanelObj != null)
        {
            ResultPanelHandler resultPanel = resultPanelObj.GetComponent<ResultPanelHandler>();
            if (resultPanel != null)
            {
                resultPanel.GetPartsPanelPop();
            }
        }

        // Deactivates the whole hierarchy, then reactivates only the root, hiding every panel
        // while this component stays enabled.
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
    }

	private void CloseAllClearInfo()
	{		
        if (!CheckPlayerArrive()) return;
        this.gameObject.SetActiveRecursively(false);
        this.gameObject.active = true;
		
		// EASY and NORMAL do nothing here; only HELL reports the finish to the continue dialog.
		switch( (MODE_LEVEL_TYPE)SetupDataInfo.Get.ModeLevel )
		{ 
			case MODE_LEVEL_TYPE.EASY:
			{
			}break;
			case MODE_LEVEL_TYPE.NORMAL:
			
                break;
			case MODE_LEVEL_TYPE.HELL:
			{
				GameObject _ContinuePanel = Global.UtilFunction.GetChild_AtMainGame("ContinuePanel");
				if( _ContinuePanel != null )
				{
					ContinueGameDialog _pContinueGameDialog = _ContinuePanel.GetComponent<ContinueGameDialog>();
					
					if( _pContinueGameDialog != null )
					{
						_pContinueGameDialog.RequestHellModeFinish( );
					}
				}
			}
			break;
		}
	}
	
	private void GotoStreamMode()
	{
	
	}

	void SetNextPhaseData()
	{
		
		
	}
}

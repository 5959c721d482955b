using System;
using System.Collections.Generic;

/// <summary>
/// The state of the current game: the ships in play, the run's stocks and its events.
/// </summary>
public class GameInfo
{
	public int CurrentMainShipIdx = 1;
	public int CurrentSubShipIdx = 1;

	public int Combo = 0;
	/// <summary>
	/// Free continues left in this run.
	/// </summary>
	public int ContinueChance = 0;
	/// <summary>
	/// The planes already flown and lost in this run.
	/// </summary>
	public List<MAIN_PLANE_TYPE> UsedMainShip = new List<MAIN_PLANE_TYPE>();
	public float fLastHP;
	public float fLastMaxHP;
	public bool IsWinPass;
	public bool IsHellModeLevelUpdate;

	/// <summary>
	/// The run's result so far, sent in the finish request.
	/// </summary>
	public long Score;
	public int GetCore;
	public int DestroyBossCount;
	public int StageLevel;
	public int BossID;
	public int EnemyID;

	List<int> m_TakePartsList = new List<int>();

	int m_SlowChance = 0;
	int m_BombChance = 0;

	/// <summary>
	/// Raised while the ship's bomb gauge is full and not yet marked complete.
	/// </summary>
	public Action OnBombFullCharge;
	/// <summary>
	/// Raised with true when the game pauses and false when it resumes.
	/// </summary>
	public Action<bool> OnPause;
	/// <summary>
	/// Raised by the stage with the boss id when a boss comes in, and when it leaves.
	/// </summary>
	public Action<int> OnBossAppeared;
	public Action OnBossDisappeared;
	/// <summary>
	/// Raised when the player continues after losing the ship.
	/// </summary>
	public Action OnContinueGame;
	/// <summary>
	/// Raised when a level-1 fight tutorial step is done.
	/// </summary>
	public Action OnFightTutorialActive;
	public Action OnGameOver;
	/// <summary>
	/// Raised by the stage when the player's ship is lost.
	/// </summary>
	public Action OnPlayerDied;
	/// <summary>
	/// Revive with the same plane, or with the next favourite, from an in-game purchase.
	/// </summary>
	public Action BuyFuHuoYuanJiInGame;
	public Action BuyFuHuoNextPlaneInGame;
	/// <summary>
	/// Switches the active items on or off.
	/// </summary>
	public Action<bool> UseActiveItem;

	/// <summary>
	/// The ids of the parts taken in this run.
	/// </summary>
	public List<int> GetTakePartsList()
	{
		return m_TakePartsList;
	}

	/// <summary>
	/// The finish request for this run.
	/// </summary>
	public REQ_FINISH_V31 MakeFinishWarpRequest()
	{
		REQ_FINISH_V31 req = new REQ_FINISH_V31();
		req.userid = Global.PlayerInfo.UserID;
		req.accesstoken = Global.AccountInfo.AccessToken;
		req.mode = SetupDataInfo.Get.ModeLevel;
		req.score = Score;
		req.get_score = Score;
		req.core = GetCore;
		req.get_combo = Combo;
		req.boss_count = DestroyBossCount;
		req.stage_level = StageLevel;
		req.boss_id = BossID;
		req.enemy_id = EnemyID;
		req.end_stage = Global.PlayerInfo.nPassMaxStoryStageID;
		req.hell_level = Global.PlayerInfo.HellModeCurrentLevel;
		req.last_hp = fLastHP;
		req.last_max_hp = fLastMaxHP;
		return req;
	}

	public MainShipInfo CurrentMainShip
	{
		get { return Global.PlayerInfo.Inventory.FindMainShip(CurrentMainShipIdx); }
	}

	/// <summary>
	/// Slow-time items left in this run.
	/// </summary>
	public int SlowChance
	{
		get { return m_SlowChance; }
	}

	public int GetSlowChance()
	{
		return m_SlowChance;
	}

	public void SetSlowChance(int count)
	{
		m_SlowChance = count;
	}

	/// <summary>
	/// Bombs left in this run.
	/// </summary>
	public int BombChance
	{
		get { return m_BombChance; }
	}

	public int GetBomChanceNum()
	{
		return m_BombChance;
	}

	public void SetBombChance(int count)
	{
		m_BombChance = count;
	}
}

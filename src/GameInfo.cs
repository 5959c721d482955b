using System;

/// <summary>
/// The state of the current game: the ships in play, the run's stocks and its events.
/// </summary>
public class GameInfo
{
	public int CurrentMainShipIdx = 1;
	public int CurrentSubShipIdx = 1;

	public int Combo = 0;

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

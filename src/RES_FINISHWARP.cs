using System;
using System.Collections.Generic;

/// <summary>
/// Finish answer: the player's money and records after the run.
/// </summary>
[Serializable]
public class RES_FINISHWARP
{
	/// <summary>
	/// Fields are matched by name when the answer is read, so renaming one loses its value.
	/// </summary>
	public int Star;
	public int Core;
	public int Crystal;
	public long HighScore;
	public int HighScoreFlightID;
	public int WeekHighScoreFlightID;
	public long RecentScore;
	public int NextStarSecond;
	public int MessageCount;
	public long Score;
	public List<UserInfo> FriendScore;
	public bool RefreshWeekRecord;
	public bool GradeReward;
	public long LastRecentScore;
	public bool RewardGift;
	public int CoreKing;
	public int ItemBossBomb;
	public int ItemBomb;
	public int ItemHyperBooster;
	public int ItemGigaBooster;
	public int ItemSlowTime;
	public int CorePct;
	public int ScorePct;
	public int BossID;
	public int EnemyID;
	public long GetScore;
	public int GetCombo;
	public int DestroyBossCount;
	public int StageLevel;
	public string HashCode;
	public int GroupKing;
	public bool IsGradeChange;
	public List<int> CompleteEvent;
	public List<int> ConditionList;
	public int HellModeLevel;
}

using System;

/// <summary>
/// Finish request: the run's result, built by GameInfo.MakeFinishWarpRequest.
/// </summary>
[Serializable]
public class REQ_FINISH_V31
{
	[QHash]
	public string userid;
	[QHash]
	public string accesstoken;
	public int mode;
	[QHash]
	public long score;
	public long get_score;
	[QHash]
	public int core;
	public int get_combo;
	public int boss_count;
	public int stage_level;
	public int boss_id;
	public int enemy_id;
	public int end_stage;
	public int hell_level;
	public float last_hp;
	public float last_max_hp;
}

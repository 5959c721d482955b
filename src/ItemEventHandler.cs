using UnityEngine;

/// <summary>
/// The in-game item panel: the slow-time item spends one slow chance and slows the game for
/// SlowDuration seconds.
/// </summary>
public class ItemEventHandler : MonoBehaviour
{
	public float SlowTimeScale = 0.5f;
	public float SlowDuration = 5.0f;

	public void UseSlowItem()
	{
		int chance = Global.PlayerInfo.GameInfo.GetSlowChance();
		if (chance <= 0)
		{
			return;
		}
		Global.PlayerInfo.GameInfo.SetSlowChance(chance - 1);
		Time.timeScale = SlowTimeScale;
		CancelInvoke("EndSlowTime");
		Invoke("EndSlowTime", SlowDuration);
	}

	void EndSlowTime()
	{
		Time.timeScale = 1.0f;
	}
}

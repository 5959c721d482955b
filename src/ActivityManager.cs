/// <summary>
/// The player's activity progress: games played toward the play-count activity.
/// </summary>
public class ActivityManager
{
	public int PlayGameCount = 0;

	/// <summary>
	/// Counts a game played.
	/// </summary>
	public void PlayGameUpgrade()
	{
		PlayGameCount++;
	}
}

/// <summary>
/// The player's best run: its score and the boss and enemy it reached.
/// </summary>
public class PlayerBestContinueInfo
{
	public SaftyValue score = new SaftyValue();
	public SaftyValue bossIndex = new SaftyValue();
	public SaftyValue enemyIndex = new SaftyValue();
}

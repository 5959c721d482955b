/// <summary>
/// The player: account id, money, what they hold and the current game.
/// </summary>
public class PlayerInfo
{
	public string UserID = string.Empty;
	public int Core;
	public int Crystal;
	/// <summary>
	/// Set once the player has bought the gold package.
	/// </summary>
	public bool IsHaveGold;
	/// <summary>
	/// How far the player is through the fight tutorial.
	/// </summary>
	public int FightGuideStep;

	public GameInfo GameInfo = new GameInfo();
	public Inventory Inventory = new Inventory();
	public PlayerBestContinueInfo playerBestContinueInfo = new PlayerBestContinueInfo();

	public MainShipInfo CurrentMainShip
	{
		get { return Inventory.FindMainShip(GameInfo.CurrentMainShipIdx); }
	}

	public SubShipInfo CurrentSub
	{
		get { return Inventory.FindSubShip(GameInfo.CurrentSubShipIdx); }
	}
}

/// <summary>
/// The state of the current game: the ships in play and the run's stocks and events.
/// </summary>
public class GameInfo
{
	public int CurrentMainShipIdx = 1;
	public int CurrentSubShipIdx = 1;
}

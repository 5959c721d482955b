/// <summary>
/// The player's chosen settings for the next game.
/// </summary>
public class SetupDataInfo
{
	static SetupDataInfo m_Instance = null;

	public static SetupDataInfo Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new SetupDataInfo();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// The difficulty, a MODE_LEVEL_TYPE value.
	/// </summary>
	public int ModeLevel = (int)MODE_LEVEL_TYPE.EASY;
}

/// <summary>
/// The enemy spawning of a run and its stage levels.
/// </summary>
public class SpawnEnemyMgr
{
	static SpawnEnemyMgr m_Instance = null;

	public static SpawnEnemyMgr Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new SpawnEnemyMgr();
			}
			return m_Instance;
		}
	}

	public SpawnStageLeveling SpawnstageLeveling = new SpawnStageLeveling();
}

/// <summary>
/// The stage levels: stages repeat every StageCount, so a stage number past the last one is a
/// harder round of an earlier stage.
/// </summary>
public class SpawnStageLeveling
{
	public int StageCount = 10;

	/// <summary>
	/// The stage within its round, from 1 to StageCount.
	/// </summary>
	public int GetCurrentStage(int stage)
	{
		if (stage < 1)
		{
			return stage;
		}
		return (stage - 1) % StageCount + 1;
	}
}

/// <summary>
/// Names for the sub ability values used when comparing a sub's step-up type.
/// </summary>
public static class SubAbility
{
	public static class SubAbility_StepUpType
	{
		public const STEPUP_TYPE CORE = STEPUP_TYPE.CORE;
		public const STEPUP_TYPE CRYSTAL = STEPUP_TYPE.CRYSTAL;
	}
}

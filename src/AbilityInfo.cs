/// <summary>
/// A main ship's ability part: its upgrade level by Id.
/// </summary>
public class AbilityInfo
{
	public int Id { get; set; }

	public QDataUpGradeAbility Detail
	{
		get { return QGameDataMgr.Get.FindUpgradeAbilityData(Id); }
	}
}

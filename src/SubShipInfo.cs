/// <summary>
/// A sub ship (wingman) the player holds: Idx is its slot in the inventory, Id its sub data id,
/// LevelId its upgrade level.
/// </summary>
public class SubShipInfo
{
	public int Idx;
	public int Id;
	public bool IsLocked;
	public int LevelId;

	public QDataSubAbility Detail
	{
		get { return QGameDataMgr.Get.FindSubAbilityData(Id); }
	}

	public QDataUpGradeSub UpgradeData
	{
		get { return QGameDataMgr.Get.FindUpgradeSubData(LevelId); }
	}

	/// <summary>
	/// At the sub's highest upgrade level.
	/// </summary>
	public bool IsMaxLevel
	{
		get { return UpgradeData.NextUpgrade == 0 || UpgradeData.Level >= Detail.MaxUpgradeSub; }
	}
}

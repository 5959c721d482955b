/// <summary>
/// A sub ship (wingman) the player holds: Idx is its slot in the inventory, Id its sub data id.
/// </summary>
public class SubShipInfo
{
	public int Idx;
	public int Id;
	public bool IsLocked;

	public QDataSubAbility Detail
	{
		get { return QGameDataMgr.Get.FindSubAbilityData(Id); }
	}
}

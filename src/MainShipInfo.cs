using System.Collections;

/// <summary>
/// A main ship the player holds: Idx is its slot in the inventory, Id its plane data id.
/// </summary>
public class MainShipInfo
{
	public int Idx;
	public int Id;
	public bool IsLocked;
	public bool IsBuy;
	/// <summary>
	/// The sortie slot the ship sits in, or -1.
	/// </summary>
	public int FavorCount = -1;
	public WeaponInfo Weapon = new WeaponInfo();
	public BombInfo Bomb = new BombInfo();
	public AbilityInfo Ability = new AbilityInfo();
	/// <summary>
	/// The parts installed, as PartsAbilityInfo, from slot 0 up.
	/// </summary>
	public ArrayList installedParts = new ArrayList();

	public QDataPlaneAbility Detail
	{
		get { return QGameDataMgr.Get.FindPlaneAbilityData(Id); }
	}
}

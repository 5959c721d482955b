using UnityEngine;

/// <summary>
/// The ship's extra shot, given by its main weapon's level.
/// </summary>
public class SubWeaponEquip : MonoBehaviour
{
	public QDataWeaponAddShot WeaponAddShotdata;
}

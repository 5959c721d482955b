using UnityEngine;

/// <summary>
/// The ship's main weapon: the upgrade level it fires.
/// </summary>
public class WeaponEquip : MonoBehaviour
{
	public QDataUpGradeWeapon WeaponData;
}

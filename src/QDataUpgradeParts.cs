/*
 * Holds the upgrade level rows for plane weapons, bombs and abilities, for a plane's extra shots,
 * and for sub weapons, each built from one table row by its own static Create. QPartsData is the
 * shared base of the weapon, bomb and ability rows. Each of their Create methods fills the base ID
 * from its own ID column (WeaponID, BombID or AbilityID), the level from Level, the core cost and
 * its sale variants, and the script name from Script. QDataWeaponAddShot and QDataUpGradeSub stand
 * alone with their own level and cost fields, and every sale array follows
 * QDataPlaneAbility.SaleArray for both length and column suffixes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QPartsData
{
	public int PartsID;
	public int PartsLevel;
	public int RequireCore;
	/// <summary>
	/// One slot per QDataPlaneAbility.SaleArray entry, read from RequireCore_5 to RequireCore_50 by
	/// the subclasses' Create methods.
	/// </summary>
	public int[] RequireCoreSale = new int[QDataPlaneAbility.SaleArray.Length];
	public string UpgardeScript;
}

[System.Serializable]
public class QDataUpGradeWeapon : QPartsData
{
	public MAIN_PLANE_TYPE PlaneType;
	public int PlaneID;
	public int NextUpgrade;
	public string Bullet;
	public int BulletDamage;
	public float ColliderSize;
	public float BombChargeMain;
	/// <summary>
	/// Kept as the raw int from IsMaxLV rather than turned into a bool, so callers apply their own
	/// test.
	/// </summary>
	public int IsMaxLV;
	public int ATK;

	public static QDataUpGradeWeapon Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUpGradeWeapon data = new QDataUpGradeWeapon();

		// PartsID comes from the WeaponID column and PartsLevel from Level, which fills the
		// base-class fields.
		data.PartsID = dataTable.GetDataByInt(arrayData, "WeaponID");
		data.PlaneType = (MAIN_PLANE_TYPE) System.Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType"));
		data.PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID");
		data.PartsLevel = dataTable.GetDataByInt(arrayData, "Level");
		data.NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade");
		data.Bullet = dataTable.GetDataByString(arrayData, "Bullet");
		data.BulletDamage = dataTable.GetDataByInt(arrayData, "BulletDamage");
		data.ColliderSize = dataTable.GetDataByFloat(arrayData, "ColliderSize");
		data.BombChargeMain = dataTable.GetDataByFloat(arrayData, "BombChargeMain");
		data.RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore");
		// Reads one column per SaleArray entry; for example, entry 20 reads RequireCore_20 into
		// the matching slot.
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			data.RequireCoreSale[i] = dataTable.GetDataByInt(arrayData, string.Format("RequireCore_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		// The Script column fills the base class's script field.
		data.UpgardeScript = dataTable.GetDataByString(arrayData, "Script");
		data.IsMaxLV = dataTable.GetDataByInt(arrayData, "IsMaxLV");
		data.ATK = dataTable.GetDataByInt(arrayData, "ATK");

		return data;
	}
}

[System.Serializable]
public class QDataUpGradeBomb : QPartsData
{
	public MAIN_PLANE_TYPE PlaneType;
	public int PlaneID;
	public int NextUpgrade;
	public int AddBombPower;
	public int AddBombTickDamage;
	public int ReduceBP;
	public int IsMaxLV;
	public int ATK;

	public static QDataUpGradeBomb Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUpGradeBomb data = new QDataUpGradeBomb();

		// The bomb ID column fills the shared PartsID, so weapon, bomb and ability IDs all land in
		// the same base field.
		data.PartsID = dataTable.GetDataByInt(arrayData, "BombID");
		data.PlaneType = (MAIN_PLANE_TYPE) System.Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType"));
		data.PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID");
		data.PartsLevel = dataTable.GetDataByInt(arrayData, "Level");
		data.NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade");
		data.AddBombPower = dataTable.GetDataByInt(arrayData, "AddBombPower");
		// The column name AddBombTicDam differs from the field name, so renaming either side must
		// keep this string in step with the table.
		data.AddBombTickDamage = dataTable.GetDataByInt(arrayData, "AddBombTicDam");
		data.ReduceBP = dataTable.GetDataByInt(arrayData, "ReduceBP");
		data.RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore");
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			data.RequireCoreSale[i] = dataTable.GetDataByInt(arrayData, string.Format("RequireCore_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		data.UpgardeScript = dataTable.GetDataByString(arrayData, "Script");
		data.IsMaxLV = dataTable.GetDataByInt(arrayData, "IsMaxLV");
		data.ATK = dataTable.GetDataByInt(arrayData, "ATK");

		return data;
	}
}

[System.Serializable]
public class QDataUpGradeAbility : QPartsData
{
	public MAIN_PLANE_TYPE PlaneType;
	public int PlaneID;
	public int NextUpgrade;
	public int SuperShotTime;
	public int SuperShotDamage;
	public int AddSuperShotDamage;
	public int AddRiskDamage;
	public int AddStream;
	public int IsMaxLV;
	public int ATK;

	public static QDataUpGradeAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUpGradeAbility data = new QDataUpGradeAbility();

		// AbilityID fills the shared PartsID, and the rest of the read follows the same pattern as
		// the weapon and bomb rows.
		data.PartsID = dataTable.GetDataByInt(arrayData, "AbilityID");
		data.PlaneType = (MAIN_PLANE_TYPE) System.Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType"));
		data.PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID");
		data.PartsLevel = dataTable.GetDataByInt(arrayData, "Level");
		data.NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade");
		// SuperShotTime is kept as the raw integer, unlike the plane's GhostModeTime, which Create
		// scales by 0.001.
		data.SuperShotTime = dataTable.GetDataByInt(arrayData, "SuperShotTime");
		data.SuperShotDamage = dataTable.GetDataByInt(arrayData, "SuperShotDamage");
		data.AddSuperShotDamage = dataTable.GetDataByInt(arrayData, "AddSuperShotDamage");
		data.AddRiskDamage = dataTable.GetDataByInt(arrayData, "AddRiskDamage");
		data.AddStream = dataTable.GetDataByInt(arrayData, "AddStream");
		data.RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore");
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			data.RequireCoreSale[i] = dataTable.GetDataByInt(arrayData, string.Format("RequireCore_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		data.UpgardeScript = dataTable.GetDataByString(arrayData, "Script");
		data.IsMaxLV = dataTable.GetDataByInt(arrayData, "IsMaxLV");
		data.ATK = dataTable.GetDataByInt(arrayData, "ATK");
		return data;
	}
}

[System.Serializable]
public class QDataWeaponAddShot
{
	public int AddShotID;
	public MAIN_PLANE_TYPE PlaneType;
	public int PlaneID;
	public int Level;
    public int NextUpgrade;
	public PLAYER_SUBWEAPON_TYPE ShotType;
	public int ShotCount;
	public int ShotCooltime;
	public string ShotFX;
	public int ShotDamage;
	public int DistanceDamage;
	public float ColliderSize;
	public int SupportShotID;
	public int SupportShotLevel;

	/// <summary>
	/// Reads one extra-shot level, with the ID of the next level in NextUpgrade.
	/// </summary>
	public static QDataWeaponAddShot Create(QGameDataTable dataTable, ArrayList arrayData)
	{
        // The two Enum.Parse calls, for PlaneType and ShotType, each throw on text that names no
        // member, so either bad cell stops the whole row.
        return new QDataWeaponAddShot()
        {
            AddShotID = dataTable.GetDataByInt(arrayData, "AddShotID"),
            PlaneType = (MAIN_PLANE_TYPE)System.Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType")),
            PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID"),           
			Level = dataTable.GetDataByInt(arrayData, "Level"),
            NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade"),
            ShotType = (PLAYER_SUBWEAPON_TYPE)System.Enum.Parse(typeof(PLAYER_SUBWEAPON_TYPE), dataTable.GetDataByString(arrayData, "ShotType")),
            ShotCount = dataTable.GetDataByInt(arrayData, "ShotCount"),
            ShotCooltime = dataTable.GetDataByInt(arrayData, "ShotCooltime"),
            ShotFX = dataTable.GetDataByString(arrayData, "ShotFX"),
            ShotDamage = dataTable.GetDataByInt(arrayData, "ShotDamage"),
            DistanceDamage = dataTable.GetDataByInt(arrayData, "DistanceDamage"),
            ColliderSize = dataTable.GetDataByFloat(arrayData, "ColliderSize"),
            SupportShotID = dataTable.GetDataByInt(arrayData, "SupportShotID"),
            SupportShotLevel = dataTable.GetDataByInt(arrayData, "SupportShotLevel")
       };
	}
}

[System.Serializable]
public class QDataUpGradeSub
{
	public int UpgradeID;
	public int Level;
	public SUB_TYPE SubType;
	public int SubID;
	public int NextUpgrade;
	public int ShotDamage;
	public string ShotFx;
	public float ColliderSize;
	public int Shot_Cool;
	public float BombChargeSub;
	public int ShotSpeed;
	public int RequireCore;
	public int[] RequireCoreSale = new int[QDataPlaneAbility.SaleArray.Length];
	public string UpgardeScript;
	public int IsMaxLV;
	public int ATK;

	public static QDataUpGradeSub Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataUpGradeSub data = new QDataUpGradeSub();
		data.UpgradeID = dataTable.GetDataByInt(arrayData, "UpgradeID");
		data.SubType = (SUB_TYPE) System.Enum.Parse(typeof(SUB_TYPE), dataTable.GetDataByString(arrayData, "SubType"));
		data.SubID = dataTable.GetDataByInt(arrayData, "SubID");
		data.Level = dataTable.GetDataByInt(arrayData, "Level");
		data.NextUpgrade = dataTable.GetDataByInt(arrayData, "NextUpgrade");
		// These shot reads use the columns with a 1 suffix (ShotDamage1, ShotFx1, ColliderSize1,
		// Shot_Cool1, ShotSpeed1), while BombChargeSub has no suffix.
		data.ShotDamage = dataTable.GetDataByInt(arrayData, "ShotDamage1");
		data.ShotFx = dataTable.GetDataByString(arrayData, "ShotFx1");
		data.ColliderSize = dataTable.GetDataByFloat(arrayData, "ColliderSize1");
		data.Shot_Cool = dataTable.GetDataByInt(arrayData, "Shot_Cool1");
		data.BombChargeSub = dataTable.GetDataByFloat(arrayData, "BombChargeSub");
		data.ShotSpeed = dataTable.GetDataByInt(arrayData, "ShotSpeed1");
		data.RequireCore = dataTable.GetDataByInt(arrayData, "RequireCore");
		// Uses the same sale column scheme as the parts rows: the five SaleArray entries read
		// RequireCore_5 to RequireCore_50.
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			data.RequireCoreSale[i] = dataTable.GetDataByInt(arrayData, string.Format("RequireCore_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		data.UpgardeScript = dataTable.GetDataByString(arrayData, "Script");
		// IsMaxLV stays an int here too, with no conversion to bool.
		data.IsMaxLV = dataTable.GetDataByInt(arrayData, "IsMaxLV");
		data.ATK = dataTable.GetDataByInt(arrayData, "ATK");
		return data;
	}
}

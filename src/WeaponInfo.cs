/*
 * Weapon wrapper holding only an Id. Every property looks its data up again in QGameDataMgr on
 * each access, and Detail logs an error and returns null when no upgrade data exists.
 */
using UnityEngine;

public class WeaponInfo
{
	public int Id { get; set; }
    public WeaponInfo()
	{}

    public WeaponInfo(WeaponInfo lWeaponInfo)
    {
        Id = lWeaponInfo.Id;
    }

    public QDataUpGradeWeapon Detail
    {
        get
        {	
            QDataUpGradeWeapon lData = QGameDataMgr.Get.FindUpgradeWeaponData(Id);

            if (lData == null)
            {
                Debug.LogError("WeaponData is null: weaponId(" + Id + ")");
            }
            return lData;
        }
    }
    
    public bool IsMaxLevel
    {
        get
        {
            // The weapon is at max level when there is no next upgrade or the plane's cap is
            // reached, e.g. a cap of 5 with PartsLevel 5.
            return Detail.NextUpgrade == 0 || QGameDataMgr.Get.FindPlaneAbilityData(Detail.PlaneID).MaxUpgradeWeapon <= Detail.PartsLevel;
        }
    }

    public bool IsUpgradeParts
    {
        get 
        {
            return Detail.PartsLevel!=1;
        }
    }
    public QDataWeaponAddShot AddShotData
    {
        get 
        {
            return QGameDataMgr.Get.FindWeaponAddShotData(Id);
        }
    }
}

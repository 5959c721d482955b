/*
 * Holds a bomb Id; each property access looks up its upgrade data, from which the level flags are
 * derived.
 */
using UnityEngine;

public class BombInfo
{
    public BombInfo()
    {
    }

    public BombInfo(BombInfo lBombInfo)
    {
        Id = lBombInfo.Id;
    }

    public int Id { get; set; }

    public QDataUpGradeBomb Detail {
        get {
            // Not cached, so IsMaxLevel and IsUpgradeParts each repeat this lookup.
            return QGameDataMgr.Get.FindUpgradeBombData(Id);
        }
    }

    public bool IsMaxLevel {
        get {
            return Detail.NextUpgrade == 0;
        }
    }

    public bool IsUpgradeParts {
        get {
            return Detail.PartsLevel != 1;
        }
    }
}

/*
 * Holds one player plane row of a game data table: combat stats, upgrade caps, purchase and
 * step-up prices, and resource names. Create reads each column by name through QGameDataTable,
 * parses text columns into enums, casts Step from an int and scales GhostModeTime. It builds the
 * sale price columns from the static SaleArray. The sub, parts and upgrade rows read SaleArray
 * too, so it fixes the size and column names of every sale price array in these data classes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QDataPlaneAbility
{
	public int PlaneID;
	public string PlaneName;
	public MAIN_PLANE_TYPE PlaneType;
	public int BaseGroup;
	public int MaxHP;
	public int MaxBP;
	public int BombType;
	public int ChargeBP;
	public int AttackDamage;
	public int BombPower;
	public int BombTicDamage;
	public int BombSafetyTime;
	public int HitSafetyTime;
	public int StreamGauge;
	public int RiskShotDamage;
	public int RiskColliderSize;
	public int BossAddDamage;
	public bool IsFullBPStart;
	public int UpgradeBase;
	public int MaxUpgradeWeapon;
	public int MaxUpgradeAbility;
	public int MaxUpgradeBomb;
	public int FullUpgradePrice;
	public BUY_TYPE BuyType;
	public int UnLockPrice;
	/// <summary>
	/// Sized from the static SaleArray, which C# initializes before any instance field initializer
	/// runs, so there is one slot per SaleArray entry, in the same order.
	/// </summary>
	public int[] UnLockPriceSale = new int[SaleArray.Length];
	public CLASS_UPGRADE_STEP Step;
	/// <summary>
	/// Indexes 0 and 1 hold the first and second step-up paths, and StepUpPlane, StepUpPrice,
	/// StepUpPriceSale and FreeStepUpPrice use the same index.
	/// </summary>
	public STEPUP_TYPE[] StepUPType = new STEPUP_TYPE[2];
	public int[] StepUpPlane = new int[2];
	public int[] StepUpPrice = new int[2];
	/// <summary>
	/// The first index is the step-up path (0 or 1), and the second is the position in SaleArray.
	/// </summary>
	public int[,] StepUpPriceSale = new int[2,SaleArray.Length];
	public int[] FreeStepUpPrice = new int[2];
	public bool IsLock;
	public bool IsBase;
	public STEPUP_RESULT_TYPE StepUpResult;
	public string Icon_Resource;
	public string ShopPlayerShip_Prefap;
	public string Script;
	public string StepUpScript;
	public string PlaneClass;
	public string SPAbility;
	public string AddShotResource;
	public string BuyScript;
	public int BasePlaneID;
	public int PriceScript;
	public float GhostModeTime;
	public int DropCountPowerUp;
	public int SuperShotAtkBonus;
	public int BonusScore;
	public int BonusCore;
	public int ItemTimeBonus;
	public int SuperShotTimeBonus;
	public int ShieldTimeBonus;
	public int DoubleCoreTimeBonus;
	public int DoubleScoreTimeBonus;
	public int MaxParts;
	public int ATK;

	/// <summary>
	/// The entries are used only as suffixes of column names, so each value must match a column in
	/// the table. Adding or removing one changes the array lengths here and in the sub and parts
	/// data classes.
	/// </summary>
	public static int[] SaleArray = new int[] { 
			5, 10, 20, 30, 50
		};

	public static QDataPlaneAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataPlaneAbility d = new QDataPlaneAbility();
		d.PlaneID = dataTable.GetDataByInt(arrayData, "PlaneID");
		d.PlaneName = dataTable.GetDataByString(arrayData, "PlaneName");
		// Like the other Enum.Parse calls in Create, a cell that names no MAIN_PLANE_TYPE member
		// throws and stops the whole row.
		d.PlaneType = (MAIN_PLANE_TYPE) System.Enum.Parse(typeof(MAIN_PLANE_TYPE), dataTable.GetDataByString(arrayData, "PlaneType"));
		d.BaseGroup = dataTable.GetDataByInt(arrayData, "BaseGroup");
		d.MaxHP = dataTable.GetDataByInt(arrayData, "MaxHP");
		d.MaxBP = dataTable.GetDataByInt(arrayData, "MaxBP");
		d.BombType = dataTable.GetDataByInt(arrayData, "BombType");
		d.ChargeBP = dataTable.GetDataByInt(arrayData, "ChargeBP");
		d.AttackDamage = dataTable.GetDataByInt(arrayData, "AttackDamage");
		d.BombPower = dataTable.GetDataByInt(arrayData, "BombPower");
		d.BombTicDamage = dataTable.GetDataByInt(arrayData, "BombTicDamage");
		d.BombSafetyTime = dataTable.GetDataByInt(arrayData, "BombSafetyTime");
		d.HitSafetyTime = dataTable.GetDataByInt(arrayData, "HitSafetyTime");
		d.StreamGauge = dataTable.GetDataByInt(arrayData, "StreamGauge");
		d.RiskShotDamage = dataTable.GetDataByInt(arrayData, "RiskShotDamage");
		d.RiskColliderSize = dataTable.GetDataByInt(arrayData, "RiskColliderSize");
		d.BossAddDamage = dataTable.GetDataByInt(arrayData, "BossAddDamage");
		// Only exactly 1 counts as true here, while IsLock and IsBase below take any value above
		// zero.
		d.IsFullBPStart = dataTable.GetDataByInt(arrayData, "IsFullBPStart") == 1;
		d.UpgradeBase = dataTable.GetDataByInt(arrayData, "UpgradeBase");
		d.MaxUpgradeWeapon = dataTable.GetDataByInt(arrayData, "MaxUpgradeWeapon");
		d.MaxUpgradeAbility = dataTable.GetDataByInt(arrayData, "MaxUpgradeAbility");
		d.MaxUpgradeBomb = dataTable.GetDataByInt(arrayData, "MaxUpgradeBomb");
		d.FullUpgradePrice = dataTable.GetDataByInt(arrayData, "FullUpgradePrice");
		d.BuyType = (BUY_TYPE) System.Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "BuyType"));
		d.UnLockPrice = dataTable.GetDataByInt(arrayData, "UnLockPrice");
		// Reads UnLockPrice_5, UnLockPrice_10, UnLockPrice_20, UnLockPrice_30 and UnLockPrice_50,
		// one per SaleArray entry.
		for(int i = 0;i < SaleArray.Length;i++)
		{
			d.UnLockPriceSale[i] = dataTable.GetDataByInt(arrayData, string.Format("UnLockPrice_{0}", SaleArray[i]));
		}
		// This is a plain cast from int, so any number is stored even if CLASS_UPGRADE_STEP has no
		// member with that value, and unlike Enum.Parse nothing throws.
		d.Step = (CLASS_UPGRADE_STEP) dataTable.GetDataByInt(arrayData, "Step");
		d.StepUPType[0] = (STEPUP_TYPE) System.Enum.Parse(typeof(STEPUP_TYPE), dataTable.GetDataByString(arrayData, "StepUpType1"));
		d.StepUPType[1] = (STEPUP_TYPE) System.Enum.Parse(typeof(STEPUP_TYPE), dataTable.GetDataByString(arrayData, "StepUpType2"));
		d.StepUpPlane[0] = dataTable.GetDataByInt(arrayData, "StepUpPlane1");
		d.StepUpPlane[1] = dataTable.GetDataByInt(arrayData, "StepUpPlane2");
		d.StepUpPrice[0] = dataTable.GetDataByInt(arrayData, "StepUpPrice1");
		d.StepUpPrice[1] = dataTable.GetDataByInt(arrayData, "StepUpPrice2");
		// Builds each name from the path number and the SaleArray entry; for example, i = 0 and j
		// = 2 read StepUpPrice1_20 into [0, 2].
		for(int i = 0;i < 2;i++)
		{
			for(int j = 0;j < SaleArray.Length;j++)
			{
				d.StepUpPriceSale[i,j] = dataTable.GetDataByInt(arrayData, string.Format("StepUpPrice{0}_{1}", i + 1, SaleArray[j]));
			}
		}
		d.FreeStepUpPrice[0] = dataTable.GetDataByInt(arrayData, "FreeStepUpPrice1");
		d.FreeStepUpPrice[1] = dataTable.GetDataByInt(arrayData, "FreeStepUpPrice2");
		d.IsLock = dataTable.GetDataByInt(arrayData, "IsLock") > 0;
		d.IsBase = dataTable.GetDataByInt(arrayData, "IsBase") > 0;
		d.StepUpResult = (STEPUP_RESULT_TYPE) System.Enum.Parse(typeof(STEPUP_RESULT_TYPE), dataTable.GetDataByString(arrayData, "StepUpResult"));
		d.Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource");
		d.ShopPlayerShip_Prefap = dataTable.GetDataByString(arrayData, "ShopPlayerShip_Prefap");
		d.Script = dataTable.GetDataByString(arrayData, "Script");
		d.StepUpScript = dataTable.GetDataByString(arrayData, "StepUpScript");
		d.PlaneClass = dataTable.GetDataByString(arrayData, "PlaneClass");
		d.SPAbility = dataTable.GetDataByString(arrayData, "SPAbility");
		d.AddShotResource = dataTable.GetDataByString(arrayData, "AddShotResource");
		d.BuyScript = dataTable.GetDataByString(arrayData, "BuyScript");
		d.BasePlaneID = dataTable.GetDataByInt(arrayData, "BasePlaneID");
		d.PriceScript = dataTable.GetDataByInt(arrayData, "PriceScript");
		// The integer cell is scaled by 0.001, so 1500 becomes 1.5f and 250 becomes 0.25f.
		d.GhostModeTime = dataTable.GetDataByInt(arrayData, "GhostModeTime") * 0.001f;
		d.DropCountPowerUp = dataTable.GetDataByInt(arrayData, "DropCountPowerUp");
		d.SuperShotAtkBonus = dataTable.GetDataByInt(arrayData, "SuperShotAtkBonus");
		d.BonusScore = dataTable.GetDataByInt(arrayData, "BonusScore");
		d.BonusCore = dataTable.GetDataByInt(arrayData, "BonusCore");
		d.ItemTimeBonus = dataTable.GetDataByInt(arrayData, "ItemTimeBonus");
		d.SuperShotTimeBonus = dataTable.GetDataByInt(arrayData, "SuperShotTimeBonus");
		d.ShieldTimeBonus = dataTable.GetDataByInt(arrayData, "ShieldTimeBonus");
		d.DoubleCoreTimeBonus = dataTable.GetDataByInt(arrayData, "DoubleCoreTimeBonus");
		d.DoubleScoreTimeBonus = dataTable.GetDataByInt(arrayData, "DoubleScoreTimeBonus");
		d.MaxParts = dataTable.GetDataByInt(arrayData, "MaxParts");
		d.ATK = dataTable.GetDataByInt(arrayData, "ATK");
		return d;
	}
}

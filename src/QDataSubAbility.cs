/*
 * Holds one sub weapon row of a game data table, with its stats, unlock and step-up prices, and
 * resource names. Create reads columns by name through QGameDataTable. It uses
 * QDataPlaneAbility.SaleArray for the suffixes of its sale price columns, so this class and the
 * plane row read the same set of sale columns. It has a single step-up path, where the plane row
 * has two.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class QDataSubAbility
{
	public int SubID;
	public string SubName;
	public SUB_TYPE SubType;
	public int AttackDamage;
	public int Speed;
	public int BaseSubID;
	public int UpgradeBase;
	public int MaxUpgradeSub;
	public int FullUpgradePrice;
	public BUY_TYPE BuyType;
	/// <summary>
	/// Filled from the UnLockPrice column, not from a column named Price.
	/// </summary>
	public int Price;
	public int[] PriceSale = new int[QDataPlaneAbility.SaleArray.Length];
	public bool IsLock;
	public bool IsBase;
	public CLASS_UPGRADE_STEP Step;
	public STEPUP_TYPE StepUPType;
	public int StepUpSub;
	public int StepUpPrice;
	/// <summary>
	/// The columns are StepUpPrice_5 through StepUpPrice_50, with no path number, unlike the
	/// plane's StepUpPrice1_5 form.
	/// </summary>
	public int[] StepUpPriceSale = new int[QDataPlaneAbility.SaleArray.Length];
	public int FreeStepUpPrice;
	public STEPUP_RESULT_TYPE StepUpResult;
	public string Icon_Resource;
	public string Script;
	public string Class;
	public int ATK;

	public static QDataSubAbility Create(QGameDataTable dataTable, ArrayList arrayData)
	{
		QDataSubAbility d = new QDataSubAbility();
		d.SubID = dataTable.GetDataByInt(arrayData, "SubID");
		d.SubName = dataTable.GetDataByString(arrayData, "SubName");
		// Enum.Parse throws when the SubType text names no SUB_TYPE member, so one bad cell stops
		// the whole row.
		d.SubType =	(SUB_TYPE) System.Enum.Parse(typeof(SUB_TYPE), dataTable.GetDataByString(arrayData, "SubType"));
		d.AttackDamage = dataTable.GetDataByInt(arrayData, "AttackDamage");
		d.Speed = dataTable.GetDataByInt(arrayData, "Speed");
		d.BaseSubID = dataTable.GetDataByInt(arrayData, "BaseSubID");
		d.UpgradeBase = dataTable.GetDataByInt(arrayData, "UpgradeBase");
		d.MaxUpgradeSub = dataTable.GetDataByInt(arrayData, "MaxUpgradeSub");
		d.FullUpgradePrice = dataTable.GetDataByInt(arrayData, "FullUpgradePrice");
		d.BuyType = (BUY_TYPE) System.Enum.Parse(typeof(BUY_TYPE), dataTable.GetDataByString(arrayData, "BuyType"));
		d.Price = dataTable.GetDataByInt(arrayData, "UnLockPrice");
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			d.PriceSale[i] = dataTable.GetDataByInt(arrayData, string.Format("UnLockPrice_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		// Only exactly 1 counts as true for IsLock and IsBase here, so a 2 gives false, while the
		// plane row treats any value above zero as true.
		d.IsLock = dataTable.GetDataByInt(arrayData, "IsLock") == 1;
		d.IsBase = dataTable.GetDataByInt(arrayData, "IsBase") == 1;
		// This is a plain int cast, so an undefined number is stored as is, without error.
		d.Step = (CLASS_UPGRADE_STEP) dataTable.GetDataByInt(arrayData, "Step");
		d.StepUPType = (STEPUP_TYPE) System.Enum.Parse(typeof(STEPUP_TYPE), dataTable.GetDataByString(arrayData, "StepUpType"));
		d.StepUpSub = dataTable.GetDataByInt(arrayData, "StepUpSub");
		d.StepUpPrice = dataTable.GetDataByInt(arrayData, "StepUpPrice");
		for(int i = 0;i < QDataPlaneAbility.SaleArray.Length;i++)
		{
			d.StepUpPriceSale[i] = dataTable.GetDataByInt(arrayData, string.Format("StepUpPrice_{0}", QDataPlaneAbility.SaleArray[i]));
		}
		d.FreeStepUpPrice = dataTable.GetDataByInt(arrayData, "FreeStepUpPrice");
		d.StepUpResult = (STEPUP_RESULT_TYPE) System.Enum.Parse(typeof(STEPUP_RESULT_TYPE), dataTable.GetDataByString(arrayData, "StepUpResult"));
		d.Icon_Resource = dataTable.GetDataByString(arrayData, "Icon_Resource");
		d.Script = dataTable.GetDataByString(arrayData, "Script");
		d.Class = dataTable.GetDataByString(arrayData, "Class");
		d.ATK = dataTable.GetDataByInt(arrayData, "ATK");
		return d;
	}
}

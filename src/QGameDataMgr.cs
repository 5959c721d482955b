/*
 * The constructor registers, for each GAME_DATA_TYPE, a file name, a row factory and a key
 * selector. GetDataTable turns those into a loaded table the first time the type is asked for and
 * caches it. The typed Find helpers all go through Find, which loads on demand and casts the
 * stored record back to its record class. So callers never load tables themselves; the first
 * lookup of a type pays for parsing its whole file.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's data tables, each loaded on first use from Resources "Data/&lt;name&gt;" through its
/// record's Create, and the lookups by id.
/// </summary>
public class QGameDataMgr
{
	/// <summary>
	/// Made on the first Get; the constructor is private, so Get is the only way to an instance.
	/// </summary>
	static QGameDataMgr m_Instance = null;

	public static QGameDataMgr Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new QGameDataMgr();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// How one table is loaded: Create and Key take plain objects, so a single dictionary can hold
	/// the definitions for every record class.
	/// </summary>
	class TableDef
	{
		public string FileName;
		public Func<QGameDataTable, ArrayList, object> Create;
		public Func<object, int> Key;
	}

	/// <summary>
	/// m_Defs is filled once in the constructor; m_Tables gains an entry only when a table has
	/// loaded in full.
	/// </summary>
	Dictionary<GAME_DATA_TYPE, TableDef> m_Defs = new Dictionary<GAME_DATA_TYPE, TableDef>();
	Dictionary<GAME_DATA_TYPE, DataTableType> m_Tables = new Dictionary<GAME_DATA_TYPE, DataTableType>();

	/// <summary>
	/// A type with no Define line here has no definition, so GetDataTable returns null for it and
	/// every Find on it returns null.
	/// </summary>
	QGameDataMgr()
	{
		Define<QDataPlaneAbility>(GAME_DATA_TYPE.ePlaneAbility, "PlaneAbility", QDataPlaneAbility.Create, d => d.PlaneID);
		Define<QDataSubAbility>(GAME_DATA_TYPE.eSubAbility, "SubAbility", QDataSubAbility.Create, d => d.SubID);
		Define<QDataUpGradeWeapon>(GAME_DATA_TYPE.eUpgradeWeapon, "UpgradeWeapon", QDataUpGradeWeapon.Create, d => d.PartsID);
		Define<QDataUpGradeAbility>(GAME_DATA_TYPE.eUpgradeAbility, "UpgradeAbility", QDataUpGradeAbility.Create, d => d.PartsID);
		Define<QDataUpGradeBomb>(GAME_DATA_TYPE.eUpgradeBomb, "UpgradeBomb", QDataUpGradeBomb.Create, d => d.PartsID);
		Define<QDataWeaponAddShot>(GAME_DATA_TYPE.eWeaponAddShot, "WeaponAddShot", QDataWeaponAddShot.Create, d => d.AddShotID);
		Define<QDataUpGradeSub>(GAME_DATA_TYPE.eUpgradeSub, "UpgradeSub", QDataUpGradeSub.Create, d => d.UpgradeID);
		Define<QDataBossAbility>(GAME_DATA_TYPE.eBossAbility, "BossAbility", QDataBossAbility.Create, d => d.BossID);
		Define<QDataEnemyAbility>(GAME_DATA_TYPE.eEnemyAbility, "EnemyAbility", QDataEnemyAbility.Create, d => d.EnemyID);
		Define<QDataUIText>(GAME_DATA_TYPE.eUItext, "UIText", QDataUIText.Create, d => d.ID);
		Define<QDataMessage>(GAME_DATA_TYPE.eMessage, "Message", QDataMessage.Create, d => d.ID);
		Define<QDataStore>(GAME_DATA_TYPE.eStore, "Store", QDataStore.Create, d => d.StoreItemID);
		Define<QDataBossApper>(GAME_DATA_TYPE.eBossAppear, "BossAppear", QDataBossApper.Create, d => d.BossIndex);
		Define<QDataCapsuleChance>(GAME_DATA_TYPE.eGachaCapsuleChance, "GachaCapsuleChance", QDataCapsuleChance.Create, d => d.CapsuleType);
		Define<QDataGoldCapsule>(GAME_DATA_TYPE.eGachaGoldCapsule, "GachaGoldCapsule", QDataGoldCapsule.Create, d => d.CapsuleID);
		Define<QDataBilling>(GAME_DATA_TYPE.eInAppBilling, "InAppBilling", QDataBilling.Create, d => d.BillingID);
		Define<QDataPartsAbility>(GAME_DATA_TYPE.ePartsAbility, "PartsAbility", QDataPartsAbility.Create, d => d.PartsID);
	}

	/// <summary>
	/// Wraps the typed delegates into object ones; the cast inside Key succeeds because Key only
	/// receives records that this definition's Create produced.
	/// </summary>
	void Define<T>(GAME_DATA_TYPE type, string fileName, Func<QGameDataTable, ArrayList, T> create, Func<T, int> key)
	{
		TableDef def = new TableDef();
		def.FileName = fileName;
		def.Create = (table, row) => create(table, row);
		def.Key = record => key((T)record);
		m_Defs[type] = def;
	}

	/// <summary>
	/// The table's records, loaded on first use; null for a table the game has no file for.
	/// </summary>
	public DataTableType GetDataTable(GAME_DATA_TYPE type)
	{
		DataTableType table;
		// Nothing in this class removes cached tables, so a loaded table is parsed once and then
		// reused.
		if (m_Tables.TryGetValue(type, out table))
		{
			return table;
		}
		TableDef def;
		if (!m_Defs.TryGetValue(type, out def))
		{
			return null;
		}
		// For example, ePlaneAbility loads the text asset "Data/PlaneAbility" from Resources.
		TextAsset asset = Resources.Load("Data/" + def.FileName) as TextAsset;
		// A missing asset is not cached, so each later call tries the load again and logs again.
		if (asset == null)
		{
			Debug.LogError("Data table not found: Data/" + def.FileName);
			return null;
		}
		QGameDataTable dataTable = new QGameDataTable(asset.text);
		table = new DataTableType();
		// Each row is stored under the key its definition picks, for example a PlaneAbility row
		// under its PlaneID. A cell that does not parse as a number throws out of Create, before
		// the table is cached.
		foreach (ArrayList row in dataTable.Rows)
		{
			object record = def.Create(dataTable, row);
			table[def.Key(record)] = record;
		}
		m_Tables[type] = table;
		return table;
	}

	/// <summary>
	/// Null when the table is missing, when no record has the id, or when the stored record is not
	/// a T.
	/// </summary>
	T Find<T>(GAME_DATA_TYPE type, int id) where T : class
	{
		DataTableType table = GetDataTable(type);
		object record;
		if (table == null || !table.TryGetValue(id, out record))
		{
			return null;
		}
		return record as T;
	}

	public QDataPlaneAbility FindPlaneAbilityData(int planeID)
	{
		return Find<QDataPlaneAbility>(GAME_DATA_TYPE.ePlaneAbility, planeID);
	}

	/// <summary>
	/// The first plane of the given type.
	/// </summary>
	public QDataPlaneAbility FindPlaneAbilityData(MAIN_PLANE_TYPE planeType)
	{
		// Scans every plane record in the table's own order and returns null when none has the
		// type.
		foreach (QDataPlaneAbility data in GetDataTable(GAME_DATA_TYPE.ePlaneAbility).Values)
		{
			if (data.PlaneType == planeType)
			{
				return data;
			}
		}
		return null;
	}

	public QDataSubAbility FindSubAbilityData(int subID)
	{
		return Find<QDataSubAbility>(GAME_DATA_TYPE.eSubAbility, subID);
	}

	public QDataUpGradeWeapon FindUpgradeWeaponData(int weaponID)
	{
		return Find<QDataUpGradeWeapon>(GAME_DATA_TYPE.eUpgradeWeapon, weaponID);
	}

	public QDataUpGradeAbility FindUpgradeAbilityData(int abilityID)
	{
		return Find<QDataUpGradeAbility>(GAME_DATA_TYPE.eUpgradeAbility, abilityID);
	}

	public QDataUpGradeSub FindUpgradeSubData(int upgradeID)
	{
		return Find<QDataUpGradeSub>(GAME_DATA_TYPE.eUpgradeSub, upgradeID);
	}

	public QDataUpGradeBomb FindUpgradeBombData(int bombID)
	{
		return Find<QDataUpGradeBomb>(GAME_DATA_TYPE.eUpgradeBomb, bombID);
	}

	/// <summary>
	/// A weapon level's extra shot, stored under the weapon's id.
	/// </summary>
	public QDataWeaponAddShot FindWeaponAddShotData(int weaponID)
	{
		// The WeaponAddShot table is keyed by AddShotID, so this finds the row whose AddShotID
		// equals weaponID.
		return Find<QDataWeaponAddShot>(GAME_DATA_TYPE.eWeaponAddShot, weaponID);
	}

	public QDataPartsAbility FindPartsAbilityItem(int partsID)
	{
		return Find<QDataPartsAbility>(GAME_DATA_TYPE.ePartsAbility, partsID);
	}

	public QDataStore FindStoreData(int storeItemID)
	{
		return Find<QDataStore>(GAME_DATA_TYPE.eStore, storeItemID);
	}

	public QDataBossApper FindBossAppearData(int bossIndex)
	{
		return Find<QDataBossApper>(GAME_DATA_TYPE.eBossAppear, bossIndex);
	}

	public QDataCapsuleChance FindCapsuleChance(int capsuleType)
	{
		return Find<QDataCapsuleChance>(GAME_DATA_TYPE.eGachaCapsuleChance, capsuleType);
	}

	public QDataGoldCapsule FindGoldCapsule(int capsuleID)
	{
		return Find<QDataGoldCapsule>(GAME_DATA_TYPE.eGachaGoldCapsule, capsuleID);
	}

	public QDataBilling FindBilling(int billingID)
	{
		return Find<QDataBilling>(GAME_DATA_TYPE.eInAppBilling, billingID);
	}

	public QDataUIText FindUIText(eUIText id)
	{
		// The enum's numeric value must match the ID column of the UIText table.
		return Find<QDataUIText>(GAME_DATA_TYPE.eUItext, (int)id);
	}

	public QDataMessage FindMessage(int id)
	{
		return Find<QDataMessage>(GAME_DATA_TYPE.eMessage, id);
	}

	/// <summary>
	/// The message's text; empty when the table has no such message.
	/// </summary>
	public string FindMessageString(eMessage id)
	{
		// Goes through FindMessage with the enum's numeric value, so eMessage values must match
		// the Message table's ID column.
		QDataMessage data = FindMessage((int)id);
		return data != null ? data.Context : string.Empty;
	}
}

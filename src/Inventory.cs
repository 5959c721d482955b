using System.Collections.Generic;

/// <summary>
/// What the player holds: main ships, sub ships and store items (counted by kind).
/// </summary>
public class Inventory
{
	public List<MainShipInfo> MainShipList = new List<MainShipInfo>();
	public List<SubShipInfo> SubShipList = new List<SubShipInfo>();
	public List<ItemInfo> ItemList = new List<ItemInfo>();
	public List<PartsAbilityInfo> PartsList = new List<PartsAbilityInfo>();

	public enum SALE_CATEGORY
	{
		SubAbility,
		SubBuy,
	}

	/// <summary>
	/// The store's current sale in percent (one of QDataPlaneAbility.SaleArray), 0 for none.
	/// </summary>
	public int SalePercent = 0;

	/// <summary>
	/// What a sub upgrade level (SubAbility) or a sub (SubBuy) costs, at the sale price while a
	/// sale runs.
	/// </summary>
	public int FindSaleMoney(SALE_CATEGORY category, int id)
	{
		int sale = System.Array.IndexOf(QDataPlaneAbility.SaleArray, SalePercent);
		if (category == SALE_CATEGORY.SubBuy)
		{
			QDataSubAbility sub = QGameDataMgr.Get.FindSubAbilityData(id);
			if (sub == null)
			{
				return 0;
			}
			return sale < 0 ? sub.Price : sub.PriceSale[sale];
		}
		QDataUpGradeSub data = QGameDataMgr.Get.FindUpgradeSubData(id);
		if (data == null)
		{
			return 0;
		}
		return sale < 0 ? data.RequireCore : data.RequireCoreSale[sale];
	}

	public MainShipInfo FindMainShip(int idx)
	{
		return MainShipList.Find(s => s.Idx == idx);
	}

	public SubShipInfo FindSubShip(int idx)
	{
		return SubShipList.Find(s => s.Idx == idx);
	}

	public SubShipInfo FindSubShipByDataId(int subID)
	{
		return SubShipList.Find(s => s.Id == subID);
	}

	public void RemoveSubShip(int idx)
	{
		SubShipList.RemoveAll(s => s.Idx == idx);
	}

	/// <summary>
	/// The inventory index for a new sub ship: one past the highest in use.
	/// </summary>
	public int GetNextIDX()
	{
		int next = 1;
		foreach (SubShipInfo sub in SubShipList)
		{
			next = System.Math.Max(next, sub.Idx + 1);
		}
		return next;
	}

	public void Add(SubShipInfo sub)
	{
		SubShipList.Add(sub);
	}

	/// <summary>
	/// Adds parts of an id, counted together with those already held.
	/// </summary>
	public void AddParts(int partsID, int count)
	{
		PartsAbilityInfo parts = PartsList.Find(p => p.Id == partsID);
		if (parts == null)
		{
			parts = new PartsAbilityInfo(partsID);
			parts.Quantity = 0;
			PartsList.Add(parts);
		}
		parts.Quantity += count;
	}

	/// <summary>
	/// Orders the parts by id, the unsupported ones last.
	/// </summary>
	public void SortPartsList()
	{
		PartsList.Sort((a, b) => a.Unsupported != b.Unsupported ? a.Unsupported.CompareTo(b.Unsupported) : a.Id.CompareTo(b.Id));
	}

	public MainShipInfo FindMainShipByDataId(int planeID)
	{
		return MainShipList.Find(s => s.Id == planeID);
	}

	/// <summary>
	/// How many items of a kind the player holds in storage.
	/// </summary>
	public int FindStoreItemDataQuality(STORE_RETURN_TYPE returnType, STOREITEM_VALUETYPE type)
	{
		ItemInfo item = ItemList.Find(i => i.ValueType == type);
		return item != null ? item.Quantity : 0;
	}

	/// <summary>
	/// The held items of the kind the store item belongs to; null when none are held.
	/// </summary>
	public ItemInfo FindStoreItem(int storeItemID)
	{
		QDataStore data = QGameDataMgr.Get.FindStoreData(storeItemID);
		if (data == null)
		{
			return null;
		}
		return ItemList.Find(i => i.ValueType == (STOREITEM_VALUETYPE)data.ItemGroup);
	}

	/// <summary>
	/// Sets how many items of a kind the player holds.
	/// </summary>
	public void SetStoreItem(STOREITEM_VALUETYPE type, int quantity)
	{
		ItemInfo item = ItemList.Find(i => i.ValueType == type);
		if (item == null)
		{
			item = new ItemInfo();
			item.ValueType = type;
			ItemList.Add(item);
		}
		item.Quantity = quantity;
	}
}

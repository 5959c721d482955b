using System.Collections.Generic;

/// <summary>
/// What the player holds: main ships, sub ships and store items.
/// </summary>
public class Inventory
{
	public List<MainShipInfo> MainShipList = new List<MainShipInfo>();
	public List<SubShipInfo> SubShipList = new List<SubShipInfo>();
	public List<ItemInfo> ItemList = new List<ItemInfo>();

	public MainShipInfo FindMainShip(int idx)
	{
		return MainShipList.Find(s => s.Idx == idx);
	}

	public SubShipInfo FindSubShip(int idx)
	{
		return SubShipList.Find(s => s.Idx == idx);
	}

	public ItemInfo FindStoreItem(int id)
	{
		return ItemList.Find(i => i.Id == id);
	}
}

using UnityEngine;

/// <summary>
/// The three sortie slots: each holds a main ship's inventory index, or -1 when empty. Kept
/// locally.
/// </summary>
public class FavorDataMng
{
	const string SaveKey = "FavorData";

	int[] m_Slots = null;

	int[] Slots
	{
		get
		{
			if (m_Slots == null)
			{
				m_Slots = new int[] { -1, -1, -1 };
				string saved = DataSerializeMgr.GetString(SaveKey, string.Empty);
				if (!string.IsNullOrEmpty(saved))
				{
					m_Slots = LitJson.JsonMapper.ToObject<int[]>(saved);
				}
			}
			return m_Slots;
		}
	}

	/// <summary>
	/// The main ship index in each slot, -1 for an empty one.
	/// </summary>
	public int[] GetDataArr()
	{
		return Slots;
	}

	public void SetFavor(int slot, int mainShipIdx)
	{
		Slots[slot] = mainShipIdx;
	}

	/// <summary>
	/// Puts the ship in the first empty slot; returns the slot, or -1 when it is already in one
	/// or all are full.
	/// </summary>
	public int SetFavor(int mainShipIdx)
	{
		if (System.Array.IndexOf(Slots, mainShipIdx) >= 0)
		{
			return -1;
		}
		int slot = System.Array.IndexOf(Slots, -1);
		if (slot >= 0)
		{
			Slots[slot] = mainShipIdx;
		}
		return slot;
	}

	/// <summary>
	/// Takes the ship out of its slot; returns the slot, or -1 when it held none.
	/// </summary>
	public int RemoveFavor(int mainShipIdx)
	{
		int slot = System.Array.IndexOf(Slots, mainShipIdx);
		if (slot >= 0)
		{
			Slots[slot] = -1;
		}
		return slot;
	}

	/// <summary>
	/// The ship in a slot, or -1.
	/// </summary>
	public int FindFavorIndex(int slot)
	{
		return Slots[slot];
	}

	/// <summary>
	/// Empties every slot.
	/// </summary>
	public void ResetFavor()
	{
		for (int i = 0; i < Slots.Length; ++i)
		{
			Slots[i] = -1;
		}
	}

	/// <summary>
	/// Forgets the saved slots; SaveData writes them again.
	/// </summary>
	public void ClearData()
	{
		DataSerializeMgr.SetString(SaveKey, string.Empty);
	}

	/// <summary>
	/// Writes the slots to local storage.
	/// </summary>
	public void SaveData()
	{
		DataSerializeMgr.SetString(SaveKey, LitJson.JsonMapper.ToJson(Slots));
		DataSerializeMgr.Save();
	}
}

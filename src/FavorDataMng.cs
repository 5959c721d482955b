using UnityEngine;

/// <summary>
/// The three sortie slots: each holds a main ship's inventory index, or -1 when empty. Kept
/// locally.
/// </summary>
public class FavorDataMng
{
	public const int SlotCount = 3;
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

	/// <summary>
	/// Writes the slots to local storage.
	/// </summary>
	public void SaveData()
	{
		DataSerializeMgr.SetString(SaveKey, LitJson.JsonMapper.ToJson(Slots));
		DataSerializeMgr.Save();
	}
}

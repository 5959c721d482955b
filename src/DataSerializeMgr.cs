using UnityEngine;

/// <summary>
/// Local saving of the player's data, kept through PlayerPrefs.
/// </summary>
public static class DataSerializeMgr
{
	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// Writes what was set to storage, with the current player's local record.
	/// </summary>
	public static void Save()
	{
		if (Global.PlayerInfo != null)
		{
			PlayerPrefs.SetString(PlayerInfo.LocalInfoKey, Global.PlayerInfo.LocalInfo());
		}
		PlayerPrefs.Save();
	}
}

using UnityEngine;
using System.Text;

/// <summary>
/// The game's shared state and helpers: the player, the account, the data tables and the lookups
/// of scene objects by name.
/// </summary>
public static class Global
{
	public static PlayerInfo PlayerInfo = new PlayerInfo();
	public static FavorDataMng FavorDataMng = new FavorDataMng();
	public static PrefabMgr PrefabMgr = new PrefabMgr();
	public static ClientRuningTime ClientRuningTime = new ClientRuningTime();
	public static ActivityManager ActivityManager = new ActivityManager();

	/// <summary>
	/// The lobby tab to open when the lobby loads.
	/// </summary>
	public static TopMenuEvent.TopMenuPanelType LobbyPanelType = TopMenuEvent.TopMenuPanelType.Panel_Hanger;

	public static QGameDataMgr GameDataMgr
	{
		get { return QGameDataMgr.Get; }
	}

	/// <summary>
	/// Set when a stage's award stars change; the story map reloads them and clears it.
	/// </summary>
	public static bool m_StageAwardUpdated = false;

	public delegate void LobbyTutorialEvent();
	public static LobbyTutorialEvent OnLobbyTutorialEvent;

	public static class AccountInfo
	{
		/// <summary>
		/// The server's session token; null until a login hands one out.
		/// </summary>
		public static string AccessToken;
	}

	public static class UtilFunction
	{
		/// <summary>
		/// Name of the root object that holds a scene's UI, in the lobby and in the game.
		/// </summary>
		public const string LobbyRootName = "UIRoot";
		public const string MainGameRootName = "UIRoot";

		/// <summary>
		/// Finds a descendant of parent by name, inactive ones included; null when there is none.
		/// </summary>
		public static GameObject GetChild(GameObject parent, string name)
		{
			if (parent == null)
			{
				return null;
			}
			foreach (Transform child in parent.transform)
			{
				if (child.name == name)
				{
					return child.gameObject;
				}
				GameObject found = GetChild(child.gameObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject GetChild_AtLobby(string name)
		{
			return GetChild(GameObject.Find(LobbyRootName), name);
		}

		public static GameObject GetChild_AtMainGame(string name)
		{
			return GetChild(GameObject.Find(MainGameRootName), name);
		}

		/// <summary>
		/// Writes a number with a comma every three digits, e.g. 1234567 as "1,234,567".
		/// </summary>
		public static string AddComaString(int value)
		{
			string digits = System.Math.Abs((long)value).ToString();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < digits.Length; ++i)
			{
				if (i > 0 && (digits.Length - i) % 3 == 0)
				{
					sb.Append(',');
				}
				sb.Append(digits[i]);
			}
			return (value < 0 ? "-" : "") + sb.ToString();
		}

		/// <summary>
		/// The first length characters of text; shorter texts come back whole.
		/// </summary>
		public static string GetShortString(string text, int length)
		{
			if (string.IsNullOrEmpty(text) || text.Length <= length)
			{
				return text;
			}
			return text.Substring(0, length);
		}
	}
}

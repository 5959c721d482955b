using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pay package windows, one child per PACKAGE_TYPE named after it.
/// </summary>
public class PayPackageUIManager : MonoBehaviour
{
	public Dictionary<PACKAGE_TYPE, GameObject> PackageDic = new Dictionary<PACKAGE_TYPE, GameObject>();

	static PayPackageUIManager m_Instance = null;

	public static PayPackageUIManager Get
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = FindObjectOfType(typeof(PayPackageUIManager)) as PayPackageUIManager;
			}
			return m_Instance;
		}
	}

	HashSet<PACKAGE_TYPE> m_Offered = new HashSet<PACKAGE_TYPE>();

	/// <summary>
	/// Tells whether a package's window applies: the scene has it, the player has not bought that
	/// package, and, when the game offers it (show false) rather than the player asking (show
	/// true), it was not offered before. Unless onlyCheck, an applying window opens.
	/// </summary>
	public bool SetPackage(PACKAGE_TYPE type, bool onlyCheck, bool show)
	{
		PlayerInfo player = Global.PlayerInfo;
		bool owned = (type == PACKAGE_TYPE.Bronze && player.IsHaveBronze)
			|| (type == PACKAGE_TYPE.Silver && player.IsHaveSilver)
			|| (type == PACKAGE_TYPE.Gold && player.IsHaveGold);
		bool applies = PackageDic.ContainsKey(type) && !owned && (show || !m_Offered.Contains(type));
		if (applies && !onlyCheck)
		{
			if (!show)
			{
				m_Offered.Add(type);
			}
			NGUITools.SetActive(PackageDic[type], true);
		}
		return applies;
	}

	void Awake()
	{
		foreach (Transform child in transform)
		{
			if (System.Enum.IsDefined(typeof(PACKAGE_TYPE), child.name))
			{
				PackageDic[(PACKAGE_TYPE)System.Enum.Parse(typeof(PACKAGE_TYPE), child.name)] = child.gameObject;
			}
		}
	}
}

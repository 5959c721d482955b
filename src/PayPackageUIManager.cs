using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pay package windows, one child per PACKAGE_TYPE named after it.
/// </summary>
public class PayPackageUIManager : MonoBehaviour
{
	public Dictionary<PACKAGE_TYPE, GameObject> PackageDic = new Dictionary<PACKAGE_TYPE, GameObject>();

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

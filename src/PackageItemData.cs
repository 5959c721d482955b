/*
 * Serializable record mixing string and int fields; it defines no methods.
 */
using UnityEngine;

[System.Serializable]
public class PackageItemData {

	public string PlanType;
	public int PlanTypeNumber;
	public int PlanTypeQuantity;
	public string PlanTypeAtlase;
    public string PlanTypeName;
}

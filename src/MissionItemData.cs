/*
 * Serializable pair of public int fields with no methods or checks.
 */
using UnityEngine;

[System.Serializable]
public class MissionItemData {

	public int ItemNumber;
	public int Count;

}

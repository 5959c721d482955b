using UnityEngine;

/// <summary>
/// A pay package's contents: store items with their counts, core, crystal, and a plane.
/// </summary>
public class PayPackageItem : MonoBehaviour
{
	public int[] ItemIndexList = new int[0];
	public int[] ItemIndexCount = new int[0];
	public int Core;
	public int Crystal;
	public int PlaneId;
}

using UnityEngine;

/// <summary>
/// A plane shown in the continue dialog's plane selector.
/// </summary>
public class ContinueGridPlaneItem : MonoBehaviour
{
	public MAIN_PLANE_TYPE planeType;
}

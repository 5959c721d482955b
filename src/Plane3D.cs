using UnityEngine;

/// <summary>
/// The home page's 3D model of the current plane.
/// </summary>
public class Plane3D : MonoBehaviour
{
}

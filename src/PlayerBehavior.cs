using UnityEngine;

/// <summary>
/// The player's ship: which plane it is; the DestroyPlayer message removes it at once, so the
/// next lookup of the Player tag finds the ship that replaces it.
/// </summary>
public class PlayerBehavior : MonoBehaviour
{
	public MAIN_PLANE_TYPE planeType;

	void DestroyPlayer()
	{
		DestroyImmediate(gameObject);
	}
}

using UnityEngine;

/// <summary>
/// The player's ship: which plane it is; the DestroyPlayer message removes it.
/// </summary>
public class PlayerBehavior : MonoBehaviour
{
	public MAIN_PLANE_TYPE planeType;

	void DestroyPlayer()
	{
		Destroy(gameObject);
	}
}

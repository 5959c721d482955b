using UnityEngine;

/// <summary>
/// The ship's bombs: a bomb spawns the bomb blast at the ship, an air bomb calls in the air
/// strike.
/// </summary>
public class PlayerBomb : MonoBehaviour
{
	public GameObject BombExplosion;
	public GameObject AirBombing;

	public void OnPlayerBomb()
	{
		Fire(BombExplosion);
	}

	public void OnAirBombing()
	{
		Fire(AirBombing);
	}

	void Fire(GameObject prefab)
	{
		if (prefab == null)
		{
			Debug.LogError("PlayerBomb: no prefab to fire");
			return;
		}
		Global.PrefabMgr.Spawn(prefab, transform.position);
	}
}

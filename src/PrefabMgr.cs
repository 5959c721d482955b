using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools spawned objects: Spawn reuses a despawned copy of the prefab when there is one, and
/// sends it OnSpawned; Despawn turns a copy off and keeps it for the next Spawn.
/// </summary>
public class PrefabMgr
{
	Dictionary<GameObject, List<GameObject>> m_Pools = new Dictionary<GameObject, List<GameObject>>();
	Dictionary<GameObject, GameObject> m_PrefabOf = new Dictionary<GameObject, GameObject>();

	public GameObject Spawn(GameObject prefab, Vector3 position)
	{
		List<GameObject> pool;
		if (!m_Pools.TryGetValue(prefab, out pool))
		{
			pool = new List<GameObject>();
			m_Pools[prefab] = pool;
		}
		pool.RemoveAll(go => go == null);
		GameObject spawned = pool.Find(go => !go.activeSelf);
		if (spawned == null)
		{
			spawned = (GameObject)Object.Instantiate(prefab);
			pool.Add(spawned);
			m_PrefabOf[spawned] = prefab;
		}
		spawned.transform.position = position;
		spawned.SetActive(true);
		spawned.SendMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return spawned;
	}

	/// <summary>
	/// Turns a spawned object off for reuse; an object this pool did not spawn is destroyed.
	/// </summary>
	public void Despawn(GameObject go)
	{
		if (!m_PrefabOf.ContainsKey(go))
		{
			Object.Destroy(go);
			return;
		}
		go.SendMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		go.SetActive(false);
	}
}

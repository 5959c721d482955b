/*
 * Runs a pooled bomb explosion. Each spawn resets the lifetime and tick timers, shifts the object
 * by offset and calls Clear on InstantBombDamage. Update despawns the object once lifeTime runs
 * out. On every tick it recomputes damage from the current main ship and its bomb, then clears
 * again.
 */
using UnityEngine;

public class PlayerBombExplosion : MonoBehaviour {
	public float lifeTime				= 3.0f;
	public int tickDamage				= 10;
	public float tick					= 0.5f;
	public Vector3 offset				= Vector3.zero;
	private float updateTickTime;
	private float updateLifeTime;
	private InstantBombDamage bombDamage;
	private DamageInfo damageInfo;

	void Start() {
        FirstBombDamage();
	}

    void OnSpawned() {
        if (damageInfo == null)
        {
            damageInfo = GetComponent<DamageInfo>();
        }

        if (bombDamage == null)
        {
            bombDamage = GetComponent<InstantBombDamage>();
        }
			
        updateLifeTime = lifeTime;
        updateTickTime = tick;
        transform.position = transform.position + offset;
        FirstBombDamage();
    }

    void FirstBombDamage()
    {
        bombDamage.Clear();
    }

    void Update() {
        // Both timers use smoothed frame time. The lifetime check comes before the component
        // check, so the object still despawns if either component is missing.
        updateLifeTime -= Time.smoothDeltaTime;
		if ( updateLifeTime < 0.0f ) {
            Global.PrefabMgr.Despawn(gameObject);
			return;
		}

        if ((null == bombDamage) || (null == damageInfo))
			return;
        updateTickTime -= Time.smoothDeltaTime;
		// With tick 0.5 and lifeTime 3.0, damage is refreshed about every half second, roughly six
		// times before the despawn.
		if ( updateTickTime < 0.0f ) {
			damageInfo.damage = Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.BombTicDamage + Global.PlayerInfo.GameInfo.CurrentMainShip.Bomb.Detail.AddBombTickDamage;
			bombDamage.Clear();
        	updateTickTime = tick;
            damageInfo.BPChargeRate = 0.0f;
		}
	}
}

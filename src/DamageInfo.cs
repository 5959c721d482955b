using UnityEngine;

/// <summary>
/// Damage an object deals and the hit points it has: damage per hit, how much bomb charge a hit
/// gives, and current and maximum HP.
/// </summary>
public class DamageInfo : MonoBehaviour
{
	public int damage = 0;
	public float BPChargeRate = 1.0f;
	public float CurrentHp = 100.0f;
	public float MaxHp = 100.0f;
}

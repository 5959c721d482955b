using UnityEngine;

/// <summary>
/// A timed buff on an object: it runs for duration seconds, then removes itself.
/// </summary>
public class BuffInfo : MonoBehaviour
{
	public enum Buff_Type
	{
		ItemShield,
		Magnetic,
	}

	public Buff_Type type;
	public float duration = 5.0f;

	/// <summary>
	/// Gives the target the buff, or returns the one of that type it already has.
	/// </summary>
	public static BuffInfo AddBuff(GameObject target, Buff_Type type)
	{
		foreach (BuffInfo buff in target.GetComponents<BuffInfo>())
		{
			if (buff.type == type)
			{
				return buff;
			}
		}
		BuffInfo added = target.AddComponent<BuffInfo>();
		added.type = type;
		return added;
	}

	void Update()
	{
		duration -= Time.deltaTime;
		if (duration <= 0.0f)
		{
			Destroy(this);
		}
	}
}

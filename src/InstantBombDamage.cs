using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The targets a bomb blast has hit in its current tick; Clear lets the blast hit them again.
/// </summary>
public class InstantBombDamage : MonoBehaviour
{
	public List<GameObject> HitTargets = new List<GameObject>();

	public void Clear()
	{
		HitTargets.Clear();
	}
}

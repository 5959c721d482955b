using UnityEngine;

/// <summary>
/// The ship's bomb charge (BP): it fills from 0 to MaxBP.
/// </summary>
public class PlayerBombInfo : MonoBehaviour
{
	public float CurrentBP = 0.0f;
	public float MaxBP = 100.0f;

	/// <summary>
	/// How full the charge is, from 0 to 1.
	/// </summary>
	public float Percentage
	{
		get { return MaxBP <= 0.0f ? 0.0f : Mathf.Clamp01(CurrentBP / MaxBP); }
	}

	public bool IsFull
	{
		get { return CurrentBP >= MaxBP; }
	}
}

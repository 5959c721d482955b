using UnityEngine;

/// <summary>
/// The main ship's parts upgrade panel.
/// </summary>
public class PartsUpgradePanel : MonoBehaviour
{
	bool IsVisible = false;

	public bool _IsVisible
	{
		get { return IsVisible; }
		set
		{
			IsVisible = value;
			NGUITools.SetActive(gameObject, value);
		}
	}
}

using UnityEngine;

/// <summary>
/// Shows and hides the overlay it sits on; the overlay starts hidden.
/// </summary>
public class PanelAlphaHelper : MonoBehaviour
{
	void Awake()
	{
		Hide();
	}

	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}

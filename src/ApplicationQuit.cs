using UnityEngine;

/// <summary>
/// The exit dialog: IsEscape tells that it is open; ViewAll shows or hides its views, AllActive
/// the whole dialog.
/// </summary>
public class ApplicationQuit : MonoBehaviour
{
	public bool IsEscape = false;

	public void AllActive(bool bActive)
	{
		gameObject.SetActiveRecursively(bActive);
	}

	public void ViewAll(bool bView)
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(bView);
		}
	}
}

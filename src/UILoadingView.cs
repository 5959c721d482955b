using UnityEngine;

/// <summary>
/// The loading screen: LoadingPop shows it and loads the named level; an empty name only shows
/// it.
/// </summary>
public class UILoadingView : MonoBehaviour
{
	public GameObject LoadingPanel;

	public void LoadingPop(string sceneName)
	{
		NGUITools.SetActive(LoadingPanel, true);
		if (!string.IsNullOrEmpty(sceneName))
		{
			Application.LoadLevel(sceneName);
		}
	}
}

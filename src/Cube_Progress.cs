using UnityEngine;

/// <summary>
/// One bar of the cube screen's gauge: lit or dark.
/// </summary>
public class Cube_Progress : MonoBehaviour
{
	public GameObject LitSprite;

	public void GuageOnOff(bool isOn)
	{
		NGUITools.SetActive(LitSprite, isOn);
	}
}

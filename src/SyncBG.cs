using UnityEngine;

/// <summary>
/// The story map's star background, moved along with the map.
/// </summary>
public class SyncBG : MonoBehaviour
{
	public Transform Stars;

	public void MoveStarsRelative(float deltaY)
	{
		Vector3 pos = Stars.localPosition;
		pos.y += deltaY;
		Stars.localPosition = pos;
	}
}

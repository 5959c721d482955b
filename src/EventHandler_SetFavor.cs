using UnityEngine;

/// <summary>
/// The sortie screen's set button and the state it is in.
/// </summary>
public class EventHandler_SetFavor : MonoBehaviour
{
	public enum eState
	{
		eSet,
		eClear,
	}

	public eState _BtnState = eState.eSet;
}

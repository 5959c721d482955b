/*
 * At start, sets the attached UILabel to the UI text found for uiTextID, when both exist.
 */
using UnityEngine;

public class UITextBehavior : MonoBehaviour
{
	
	public int uiTextID;

	// Use this for initialization
	void Start ()
	{
		QDataUIText text = Global.GameDataMgr.FindUIText((eUIText)uiTextID);
		if( text != null )
		{
			UILabel label = gameObject.GetComponent<UILabel>();
			if( label != null )
			{
				label.text = text.Context;
			}
		}
	}
}

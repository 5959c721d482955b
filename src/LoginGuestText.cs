/*
 * Sets this object's UILabel to the localized guest text, falling back to Guest when the entry is
 * missing; it does nothing without a UILabel.
 */
using UnityEngine;

public class LoginGuestText : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		
		string str = "Guest";
		UILabel label = gameObject.GetComponent<UILabel>();
		if( null == label )
		{
			return;	
		}
		
		QDataUIText data = QGameDataMgr.Get.FindUIText( eUIText.MSG_LoginGuestText );
		if( data != null )
		{
			str = data.Context;	
		}
		label.text = str;
	}
}

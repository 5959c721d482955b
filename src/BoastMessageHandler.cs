/*
 * Shows a one-second popup naming a friend: BoastMessagePop fills the label, shows the hierarchy
 * and schedules its own hiding.
 */
using UnityEngine;

public class BoastMessageHandler : MonoBehaviour {
	
	public UILabel BoastLabel;
	
	private string friendname;
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	#region public method

	public void BoastMessagePop(string mfriendname)
	{	
		friendname = mfriendname;
						
		SetLabelData();
		
		gameObject.SetActiveRecursively( true );			
		
		Invoke("CloseBoastMessage", 1f );
	}

	#endregion
	#region private method

	void SetLabelData()
	{
		QDataMessage data = QGameDataMgr.Get.FindMessage(76);
		
		// Message 76's text is a format whose {0} slot receives the friend name.
		BoastLabel.text = string.Format(data.Context, friendname);
	}
	
	void CloseBoastMessage()
	{
		gameObject.SetActiveRecursively( false );
		gameObject.active = true;	
	}
	#endregion
}

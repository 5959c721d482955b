/*
 * Shows a boss-intro banner: fills the stage and boss labels, slides the object 500 units left
 * over one second, and after three seconds slides it 500 units back.
 */
using UnityEngine;
using System.Collections;

public class BossAppearUI : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Init( string Stage, string bossName, int bossLevel )
	{
		GameObject stageObj = Global.UtilFunction.GetChild( gameObject, "StageLabel" );

		if ( null != stageObj )
		{
			UILabel label = stageObj.GetComponent<UILabel>();

			if ( null != label )
			{
				label.text = Stage;
			}
		}

		GameObject bossObj = Global.UtilFunction.GetChild( gameObject, "BossLabel" );

		if ( null != bossObj )
		{
			UILabel label = bossObj.GetComponent<UILabel>();

			if ( null != label )
			{
				QDataUIText data = QGameDataMgr.Get.FindUIText( eUIText.MSG_LevelText );
				
				// The level number fills the {0} slot of the localized MSG_LevelText format.
				string levelText = string.Format(data.Context, bossLevel.ToString());
				
				label.text = bossName + " " + levelText;
			}
		}

		Vector3 tolocalpos = gameObject.transform.localPosition + new Vector3( -500, 0, 0 );
		Hashtable hash	= new Hashtable();				
		hash["time"]	= 1.0f;			
		hash["position"]= tolocalpos;
		hash["islocal"]	= true;

		iTween.MoveTo( gameObject, hash );

		Invoke("DisAppearBossInfo", 3.0f);
	}

	void DisAppearBossInfo()
	{
		// Offset from the position at call time; since the 1-second slide in Init is done by 3
		// seconds, an object starting at x 0 goes to -500 and back to 0.
		Vector3 toPosition = gameObject.transform.localPosition+ new Vector3( 500, 0, 0 );
		
		Hashtable hash	= new Hashtable();				
		hash["time"]	= 1.0f;			
		hash["position"]= toPosition;
		hash["islocal"]	= true;
		
		iTween.MoveTo( gameObject, hash );

	}


}

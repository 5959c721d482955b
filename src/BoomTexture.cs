using UnityEngine;

/// <summary>
/// Holds a Player reference; Update does nothing with it yet.
/// </summary>
public class BoomTexture : MonoBehaviour 
{	
	public GameObject Player = null;
	
	// Use this for initialization
	void Start () 
	{


		
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		if( null != Player )
		{	
			
		}		
	}
	

}

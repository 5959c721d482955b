/*
 * Keeps this object with whatever object is tagged Player. Update re-parents it at a fixed local
 * offset whenever its parent is not the player. NewUpdate instead follows the player's world x and
 * z at a fixed height.
 */
using UnityEngine;

public class SetLightSource : MonoBehaviour {

    bool Parent_IsLive = false;
    public GameObject PlayerPlane;

    public Vector3 m_vPosY = new Vector3(0, 10, 221);

	void Start () 
    {
        PlayerPlane = GameObject.FindWithTag("Player");
	}

    public void ReInitPlayer()
    {
        PlayerPlane = GameObject.FindWithTag("Player");
    }
	void Update () 
    {
        if ( gameObject.transform.parent != null && gameObject.transform.parent.tag != "Player" )
        {
            Parent_IsLive = false;
        }

        if (!Parent_IsLive)
        {
            // This local shadows the PlayerPlane field, so the field is set only by Start and
            // ReInitPlayer.
            GameObject PlayerPlane = GameObject.FindWithTag("Player");
            if (PlayerPlane != null)
            {
                Parent_IsLive = true;
                // Position is set relative to the new player after parenting, so the offset is
                // the same wherever the player is.
                gameObject.transform.parent = PlayerPlane.transform;
                gameObject.transform.localPosition = new Vector3(0, 5, 213);
                
            }
        }
	}
    public void NewUpdate()
    {
        if(PlayerPlane != null)
        {
            Vector3 position = PlayerPlane.transform.position;
            // Only y is taken from m_vPosY (10 by default); its x and z are not used.
            position.y = m_vPosY.y;
            gameObject.transform.position = position;
        }
    }
}

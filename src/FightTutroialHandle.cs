/*
 * Finds the PlayerBomb on the Player-tagged object at Start and offers message-callable methods
 * that fire its bomb or air bombing when it was found.
 */
using UnityEngine;

public class FightTutroialHandle : MonoBehaviour {

    PlayerBomb AH_PlayerBomb;

    void Start () 
    {
        AH_PlayerBomb = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBomb>();
    }
	

    void OnFreeUsePlayerBomb()
    {
        if(AH_PlayerBomb != null)
            AH_PlayerBomb.OnPlayerBomb();
    }

    void OnFreeUsePlayerBombAir()
    {
        if (AH_PlayerBomb != null)
            AH_PlayerBomb.OnAirBombing();
    }
}

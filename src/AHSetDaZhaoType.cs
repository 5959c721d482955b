/*
 * Each frame, looks for the Player-tagged object until it is found, caches its PlayerBombInfo and
 * sets the bomb icon fill to 1 minus that component's Percentage.
 */
using UnityEngine;

public class AHSetDaZhaoType : MonoBehaviour {

    GameObject Player;
    PlayerBombInfo boomTimer;

    public UIFilledSprite BombIconfilledSprite;
	
	// Update is called once per frame
	void Update () {
        if (Player == null)
        {
            Player = GameObject.FindWithTag("Player");
            if (Player != null)
            {
                boomTimer = Player.GetComponent<PlayerBombInfo>();
            }
        }
        if (boomTimer != null
            && BombIconfilledSprite != null)
        {
            // A Percentage of 0.25, for example, gives a fill of 0.75.
            BombIconfilledSprite.fillAmount = 1f - boomTimer.Percentage;
        }
	}
}

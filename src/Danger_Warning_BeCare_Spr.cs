/*
 * When enabled while a BossSpawner-tagged object exists, turns on this object's UISprite through a
 * PlayerPrefs flag; it also spins the object every frame while Rotate is set.
 */
using UnityEngine;

public class Danger_Warning_BeCare_Spr : MonoBehaviour {

    public bool Rotate = false;


    void OnEnable()
    {
		GameObject boss = GameObject.FindGameObjectWithTag("BossSpawner");
		if(boss == null){
			return;
		}
		if(boss.GetComponentInChildren<Transform>()==null){
			return;
		}
        // The flag is written as 1 and read back straight away, so each such enable turns the
        // sprite on and resets the flag to 0.
        PlayerPrefs.SetInt("Is_DangerWarning_FirstCreat", 1);
       //你可以在此時做一些隨著介面出現而表演的事情，
        if (PlayerPrefs.GetInt("Is_DangerWarning_FirstCreat") == 1)
        {
            GetComponent<UISprite>().enabled = true;
            PlayerPrefs.SetInt("Is_DangerWarning_FirstCreat", 0);
        }
    }

    void Update()
    {
        if (Rotate == true)
        {
            // Turns 5 degrees per frame, so the spin speed follows the frame rate.
            gameObject.transform.Rotate(new Vector3(0, 0, 5));
        }
    }
}

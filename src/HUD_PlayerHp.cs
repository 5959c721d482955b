/*
 * Draws the player's health as two filled sprites: a foreground set to current over maximum
 * health, and an effect layer that trails it downward. The player's DamageInfo is found by tag and
 * cached, and both Update and the two public refresh methods read health from it.
 */
using UnityEngine;

public class HUD_PlayerHp : MonoBehaviour {
	
	public GameObject _fg;
    public GameObject _Effect_Fg;
    private UIFilledSprite _fg_UIFilledSprite;
    private UIFilledSprite _Effect_Fg_UIFilledSprite;

    float PlayerHp;
	float PlayerMaxHp;

    GameObject playerPlane;
    DamageInfo cs_DamageInfo;
	
	void Start () {
        FindPlayer();
        _fg_UIFilledSprite = _fg.GetComponent<UIFilledSprite>();
        _Effect_Fg_UIFilledSprite = _Effect_Fg.GetComponent<UIFilledSprite>();
	}
	
	
	void Update () {
        if (cs_DamageInfo == null)
        {
            FindPlayer();
        }
        else
        {
            PlayerMaxHp = cs_DamageInfo.MaxHp;
            PlayerHp = cs_DamageInfo.CurrentHp;
        }

        
        // The effect layer drains at 0.4 per second until it reaches the foreground, e.g. going
        // from 1.0 to 0.6 takes one second; nothing here raises it.
        if(_fg_UIFilledSprite.fillAmount<_Effect_Fg_UIFilledSprite.fillAmount)
        {
            _Effect_Fg_UIFilledSprite.fillAmount -= Time.deltaTime*0.4f;
        }

        // Skips the divide while both values are still 0 before the player is found.
        if (PlayerMaxHp == 0)//不操作
            return;

       
		// For example, 30 of 120 health gives a fill of 0.25.
		_fg_UIFilledSprite.fillAmount = PlayerHp / PlayerMaxHp;
        
	}

    /// <summary>. 外部调用 .</summary>
    public void UpdatePlayerHpShow()
    {
        if (cs_DamageInfo == null)
        {
            FindPlayer();
        }
        else
        {
            PlayerMaxHp = cs_DamageInfo.MaxHp;
            PlayerHp = cs_DamageInfo.CurrentHp;
        }

        // Sets both bars at once, so this change shows no trailing drain.
        _fg_UIFilledSprite.fillAmount = PlayerHp / PlayerMaxHp;
        _Effect_Fg_UIFilledSprite.fillAmount = PlayerHp / PlayerMaxHp;

    }

    /// <summary>. 外部调用 .</summary>
    public void FullPlayerHpShow()
    {
        if (cs_DamageInfo == null)
        {
            FindPlayer();
        }
        else
        {
            PlayerMaxHp = cs_DamageInfo.MaxHp;
            PlayerHp = cs_DamageInfo.CurrentHp;
        }

        // Both bars show full, whatever health values were just read.
        _fg_UIFilledSprite.fillAmount = 1.0f;
        _Effect_Fg_UIFilledSprite.fillAmount = 1.0f;

    }

    void FindPlayer()
    {
        // The tag lookup repeats only while no player object is cached.
        if (playerPlane == null)
        {
            playerPlane = GameObject.FindWithTag("Player");
        }
        if (playerPlane != null)
        {
            cs_DamageInfo = playerPlane.GetComponent<DamageInfo>();
        }
        if (cs_DamageInfo != null)
        {
            PlayerMaxHp = cs_DamageInfo.MaxHp;
            PlayerHp = cs_DamageInfo.CurrentHp;
        }
    }
}

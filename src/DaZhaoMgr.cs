/*
 * Chooses, from one stored mode, which special-attack control is shown and what a double click
 * triggers. SetDaZhaoButtonByPlaneBomeType records the mode and shows the bomb button for any of
 * the four Boom values, or the item panel for SlowTime. UseDazhao_ByDoubleClick uses the same
 * split to call PlayerBomb.OnPlayerBomb or ItemEventHandler.UseSlowItem.
 */
using UnityEngine;

public class DaZhaoMgr : MonoBehaviour {

    public enum EM_DaZhao
    {
        none, 

        Boom,
        Boom2,
        Boom3,
        Boom4,
        SlowTime,
        BossStunner,
    }

    /// <summary>
    /// none and BossStunner show no control and make a double click do nothing.
    /// </summary>
    DaZhaoMgr.EM_DaZhao CurrEM_DaZhao;

    public GameObject BombButton;
    public GameObject ItemEventPanel; 

    PlayerBomb AH_PlayerBomb;
    ItemEventHandler AH_ItemEventHandler;


	void Start () {
        Init();
        ReSet();
	}

    void Init()
    {
        // Start must run before UseDazhao_ByDoubleClick, which relies on these references.
        AH_PlayerBomb = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerBomb>();
        AH_ItemEventHandler = ItemEventPanel.GetComponent<ItemEventHandler>();
    }

    void ReSet()
    {
        CurrEM_DaZhao = EM_DaZhao.none;
    }

    public void SetDaZhaoButtonByPlaneBomeType(DaZhaoMgr.EM_DaZhao _em)
    {
        // Buttons switched on by earlier calls are switched off before the new mode's one is shown.
        ReSet();
        BombButton.SetActive(false);
        ItemEventPanel.SetActive(false);
        CurrEM_DaZhao = _em;

        if (_em == EM_DaZhao.Boom || _em == EM_DaZhao.Boom2 || _em == EM_DaZhao.Boom3 || _em == EM_DaZhao.Boom4)
        {
            BombButton.SetActive(true);
        }
        else if (_em == EM_DaZhao.SlowTime)
        {
            ItemEventPanel.SetActive(true);
        }
    }

    public void UseDazhao_ByDoubleClick()
    {
        if (CurrEM_DaZhao == EM_DaZhao.Boom || CurrEM_DaZhao == EM_DaZhao.Boom2 || CurrEM_DaZhao == EM_DaZhao.Boom3 || CurrEM_DaZhao == EM_DaZhao.Boom4)
        {
            AH_PlayerBomb.OnPlayerBomb();
        }
        else if (CurrEM_DaZhao == EM_DaZhao.SlowTime)
        {
            AH_ItemEventHandler.UseSlowItem();
        }
    }
}

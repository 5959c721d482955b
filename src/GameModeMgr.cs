/*
 * Singleton scene manager that decides whether the story-mode tab can open. EnterSelectStoryMode
 * checks the current main ship, then the current sub. If either is locked, it shows a purchase box
 * for that ship and tells TopMenu to go back. Otherwise it asks TopMenu to switch to the
 * story-mode panel and activate.
 */
using UnityEngine;

public class GameModeMgr : MonoSingleton<GameModeMgr>
{
    public PayPlaneMessgeBox PayBox;
    public storyintroctrl m_storyintroctrl;

    public GameObject m_HandarObj;

    public TopMenuEvent TopMenu;

	void Start ()
    {
        m_storyintroctrl.gameObject.SetActive(false);
    }

	void Update () {
	
	}

    void ShowPaySub(SubShipInfo ship)
    {
        if (ship.IsLocked)
        {
            QDataSubAbility subData = QGameDataMgr.Get.FindSubAbilityData(ship.Id);

            //서브 전투력 처리.
            int FightingPow = 0;
            // Fighting power is the sub's base ATK plus its upgrade ATK, e.g. 100 + 20 gives 120,
            // formatted into the MSG_FightingMainCapacity text. If that text is missing the string
            // stays empty, and if the sub data is missing no box is shown.
            FightingPow += ship.Detail.ATK;
            FightingPow += ship.UpgradeData.ATK;

            string FightingStr = string.Empty;
            QDataUIText UI_text = QGameDataMgr.Get.FindUIText(eUIText.MSG_FightingMainCapacity);
            if (UI_text != null)
            {
                FightingStr = string.Format(UI_text.Context, FightingPow);
            }

            if (subData != null)
            {
                PayBox.SendMsg(subData.SubName, FightingStr, subData.Script, PayPlaneMessgeBox.PAYTYPE.SubPlane);
 
            }
        }
    }

    void ShowPayPlane(MainShipInfo ship)
    {
        if (ship.IsLocked)
        {
            QDataPlaneAbility PlaneData =  QGameDataMgr.Get.FindPlaneAbilityData(ship.Id);

            //전투력 처리 
            int FightingPow = 0;
            FightingPow += ship.Detail.ATK;
            // For a main ship, the ability, bomb and weapon ATK values are added to the ship's own
            // ATK.
            FightingPow += ship.Ability.Detail.ATK + ship.Bomb.Detail.ATK + ship.Weapon.Detail.ATK;

            string FightingStr = string.Empty;
            QDataUIText UI_text =  QGameDataMgr.Get.FindUIText(eUIText.MSG_FightingMainCapacity);
            if(UI_text != null)
            {
                FightingStr = string.Format(UI_text.Context, FightingPow);
            }
            
            if(PlaneData != null)
            {
                PayBox.SendMsg(PlaneData.PlaneName, FightingStr, PlaneData.Script, PayPlaneMessgeBox.PAYTYPE.MainPlane);
            }
        }
    }

    void EnterSelectStoryMode()
    {
        // The main ship is checked first, so a locked main ship shows its own box even when the
        // sub is locked too. A null sub falls through to the final branch.
        if (Global.PlayerInfo.CurrentMainShip.IsLocked)
        {
            ShowPayPlane(Global.PlayerInfo.CurrentMainShip);
            TopMenu.SendMessage("OnSelectModeBack");
        }
        else if (Global.PlayerInfo.CurrentSub != null)
        {
            if (Global.PlayerInfo.CurrentSub.IsLocked)
            {
                ShowPaySub(Global.PlayerInfo.CurrentSub);
                TopMenu.SendMessage("OnSelectModeBack");
            }
            else
            {
                if (TopMenu)
                {
                    TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_StoryMode);
                    TopMenu.SendMessage("OnActivate", true);
                }
            }
        }
        else if (TopMenu)
        {
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_StoryMode);
            TopMenu.SendMessage("OnActivate", true);
        }
    }
}

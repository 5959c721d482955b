/*
 * Runs in-battle HUD and flow components in a built scene and checks their timing and state. It
 * covers the player HP bar and its trailing effect bar, the boss banner slide, ship spawning and
 * respawn on continue, reset rules on continue, and a fight tutorial that pauses the game until a
 * target is clicked. Engine.Frame and Run advance time in fixed steps, so the asserted positions
 * and fills depend on those durations.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void HpBarFollowsTheShipAndTrailsDown()
    {
        GameObject ship = Make("Ship");
        ship.tag = "Player";
        DamageInfo hp = ship.AddComponent<DamageInfo>();
        UIFilledSprite bar = Make("Fg").AddComponent<UIFilledSprite>();
        UIFilledSprite effect = Make("EffectFg").AddComponent<UIFilledSprite>();
        HUD_PlayerHp hud = Build<HUD_PlayerHp>(Make("Hp"), h => { h._fg = bar.gameObject; h._Effect_Fg = effect.gameObject; });

        // The first frame overwrites the preset 0.3 with the ship's full HP, so the bar reads 1.
        bar.fillAmount = 0.3f;
        Engine.Frame(0.1f);
        Assert.Equal(1f, bar.fillAmount, 3);

        hud.FullPlayerHpShow();
        Assert.Equal(1f, effect.fillAmount);
        // Dropping CurrentHp to 60 sets the main bar to 0.6 on the next frame. The effect bar,
        // started at 1, trails down and only reaches 0.8 after 0.5 s.
        hp.CurrentHp = 60f;
        Engine.Frame(0.1f);
        Assert.Equal(0.6f, bar.fillAmount, 3);
        Run(0.5f, 0.1f);
        Assert.Equal(0.8f, effect.fillAmount, 3);

        hp.CurrentHp = 30f;
        // UpdatePlayerHpShow sets both bars to the current value at once, with no trail.
        hud.UpdatePlayerHpShow();
        Assert.Equal(0.3f, bar.fillAmount, 3);
        Assert.Equal(0.3f, effect.fillAmount, 3);
    }

    [Fact]
    public void BossBannerSlidesInAndOut()
    {
        GameObject banner = Make("Banner");
        UILabel stage = Child<UILabel>(Make("Frame", banner), "StageLabel");
        UILabel boss = Child<UILabel>(banner, "BossLabel");
        // Init fills the stage label, even though it sits under a child frame, and writes the boss
        // label as name plus "Lv." and the level.
        banner.AddComponent<BossAppearUI>().Init("Stage 3", "Boss", 12);
        Assert.Equal("Stage 3", stage.text);
        Assert.Equal("Boss Lv.12", boss.text);
        // The banner is at x = -500 after 1 s and still there at 2.9 s, then back at 0 by 4.1 s.
        Run(1f, 0.05f);
        Assert.Equal(-500f, banner.transform.localPosition.x, 1);
        Run(1.9f, 0.05f);
        Assert.Equal(-500f, banner.transform.localPosition.x, 1);
        Run(1.2f, 0.05f);
        Assert.Equal(0f, banner.transform.localPosition.x, 1);
    }

    [Fact]
    public void PlayerShipSpawnsArmedAndRespawnsShielded()
    {
        AddMainShip(1, 1);
        // The spawned ship is tagged Player, placed at (5, -3, 0), and armed from ship 1's weapon
        // and side-shot sub weapon data.
        PlayerControlMgr control = MakeShipControl();
        Engine.Frame();
        GameObject ship = control.PlayerShip;
        Assert.Equal(MAIN_PLANE_TYPE.Saver1, ship.GetComponent<PlayerBehavior>().planeType);
        Assert.Same(ship, GameObject.FindWithTag("Player"));
        Assert.Equal(new Vector3(5, -3, 0), ship.transform.position);
        Assert.Equal(1001, ship.GetComponent<WeaponEquip>().WeaponData.PartsID);
        Assert.Equal(PLAYER_SUBWEAPON_TYPE.SideShot, ship.GetComponent<SubWeaponEquip>().WeaponAddShotdata.ShotType);
        Assert.Equal(1002, ship.GetComponent<SubWeaponEquip>().WeaponAddShotdata.NextUpgrade);

        Global.PlayerInfo.GameInfo.Combo = 12;
        // Continuing resets the combo, destroys the old ship (Unity's == null) and spawns exactly
        // one new Player ship. The new ship carries an ItemShield buff that still exists at 3.9 s
        // and is gone by 4.1 s.
        Global.PlayerInfo.GameInfo.OnContinueGame();
        Assert.Equal(0, Global.PlayerInfo.GameInfo.Combo);
        Assert.True(ship == null);
        Assert.Same(control.PlayerShip, GameObject.FindGameObjectsWithTag("Player").Single());
        BuffInfo shield = control.PlayerShip.GetComponent<BuffInfo>();
        Assert.Equal(BuffInfo.Buff_Type.ItemShield, shield.type);
        Run(3.9f, 0.1f);
        Assert.True(shield != null);
        Run(0.2f, 0.1f);
        Assert.True(shield == null);
    }

    [Fact]
    public void FirstStageRecordResetsShipsAndGuide()
    {
        AddMainShip(1, 1);
        AddMainShip(2, 10, 1101);
        GameInfo game = Global.PlayerInfo.GameInfo;
        game.CurrentMainShipIdx = 2;
        game.CurrentSubShipIdx = 2;
        Global.PlayerInfo.FightGuideStep = 3;
        // With bossIndex 2, the chosen ship 2 (Shooter1) and guide step 3 are kept.
        Global.PlayerInfo.playerBestContinueInfo.bossIndex.SetSafty(2);
        PlayerControlMgr control = MakeShipControl();
        Engine.Frame();
        Assert.Equal(MAIN_PLANE_TYPE.Shooter1, control.PlayerShip.GetComponent<PlayerBehavior>().planeType);
        Assert.Equal(3, Global.PlayerInfo.FightGuideStep);

        // With bossIndex 11, continuing resets both ship indices to 1 and the guide step to 0, and
        // the ship is respawned as Saver1.
        Global.PlayerInfo.playerBestContinueInfo.bossIndex.SetSafty(11);
        game.OnContinueGame();
        Assert.Equal(1, game.CurrentMainShipIdx);
        Assert.Equal(1, game.CurrentSubShipIdx);
        Assert.Equal(0, Global.PlayerInfo.FightGuideStep);
        Assert.Equal(MAIN_PLANE_TYPE.Saver1, control.PlayerShip.GetComponent<PlayerBehavior>().planeType);
    }

    [Fact]
    public void FightTutorialPausesUntilTheClick()
    {
        GameObject tutorial = Make("Tutorial");
        // Fills 19 message nodes, then replaces node 1 with a node that waits for a click on the
        // bomb button.
        var nodes = new UpgradeTutNodeBase[19];
        for (int i = 0; i < nodes.Length; i++)
            nodes[i] = Make("Node" + i, tutorial).AddComponent<UpgradeTutNodeMSG>();
        ((UpgradeTutNodeMSG)nodes[0]).m_TutWord = "Tap to fire a bomb";
        UpgradeTutNodeWaitUI wait = Make("Wait", tutorial).AddComponent<UpgradeTutNodeWaitUI>();
        wait.m_WaitUIClickObj = Make("BombButton");
        nodes[1] = wait;
        FightTutCtrl ctrl = Build<FightTutCtrl>(tutorial, c =>
        {
            c.m_UpgradeTutNodes = nodes;
            c.m_TypewriterEffect = Child<UILabel>(tutorial, "Text");
            c.m_pTutGirlAndMsgNodeRoot = Make("Girl");
            c.m_pTutGirlBGNode = Make("GirlBG");
            c.m_pClickOnObj = Make("Arrow");
        });
        bool paused = false;
        int activated = 0;
        Global.PlayerInfo.GameInfo.OnPause = p => paused = p;
        Global.PlayerInfo.GameInfo.OnFightTutorialActive = () => activated++;
        // After the first frame the click target is hidden.
        Engine.Frame();
        Assert.False(wait.m_WaitUIClickObj.activeSelf);

        // Starting the bomb tutorial pauses through OnPause and sets timeScale to 0. It shows the
        // first message and moves the arrow under the click target at local z = -1.
        ctrl.StartUpgradeTut(eFightTutorialType.LV1_TUTORIAL_BOMB);
        Assert.True(paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(ctrl.m_pTutGirlAndMsgNodeRoot.activeSelf);
        Assert.Equal("Tap to fire a bomb", ctrl.m_TypewriterEffect.text);
        Assert.Same(wait.m_WaitUIClickObj.transform, ctrl.m_pClickOnObj.transform.parent);
        Assert.Equal(new Vector3(0, 0, -1), ctrl.m_pClickOnObj.transform.localPosition);

        // Clicking the target unpauses the game, restores timeScale to 1, hides the target and
        // background, sets the guide step to 1 and fires the activation callback once.
        Click(wait.m_WaitUIClickObj);
        Assert.False(paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(wait.m_WaitUIClickObj.activeSelf);
        Assert.False(ctrl.m_pTutGirlBGNode.activeSelf);
        Assert.Equal(1, Global.PlayerInfo.FightGuideStep);
        Assert.Equal(1, activated);

        // Running the item tutorial and clicking again leaves the guide step at 1.
        ctrl.StartUpgradeTut(eFightTutorialType.LV2_TUTORIAL_ITEM);
        Click(wait.m_WaitUIClickObj);
        Assert.Equal(1, Global.PlayerInfo.FightGuideStep);
    }
}

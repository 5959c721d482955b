/*
 * Exercises small UI and scene behaviours in isolation, one per fact. Each test builds a minimal
 * object tree with Make, Child and Build, advances simulated time through Run or Engine.Frame, and
 * then checks labels, active flags, transforms or private fields. Timing asserts bracket each
 * threshold with one check just before it and one just after, so a change to a duration or a step
 * shows up directly. SetupPanelReceiver is the only local type; it stands in for the popup that
 * receives a message.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FoundationTests : SceneTest
{
    /// <summary>
    /// Receives the ShowSetupPanel message so the option test can count how often the popup was
    /// told to show.
    /// </summary>
    class SetupPanelReceiver : MonoBehaviour
    {
        public int shown;
        void ShowSetupPanel() { shown++; }
    }

    [Fact]
    public void LogoShowsEachChildInTurnThenLoadsLevelOne()
    {
        // The two logo children are shown one at a time for about 0.3 s each. Level 1 loads only
        // after a further 0.2 s; before that, loadedLevel is -1 and the level name is null. The
        // clip must have been played exactly once on the NGUI Audio source.
        var clip = new AudioClip();
        GameObject logo = Make("Logo");
        GameObject first = Make("First", logo), second = Make("Second", logo);
        Build<LogoFadeOut>(logo, l => l.audioClip = clip);

        Run(0.3f, 0.05f);
        Assert.True(first.activeSelf);
        Assert.False(second.activeSelf);
        Run(0.3f, 0.05f);
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        Assert.Null(Application.loadedLevelName);
        Assert.Equal(-1, Application.loadedLevel);
        Run(0.2f, 0.05f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Single(GameObject.Find("NGUI Audio").GetComponent<AudioSource>().played, clip);
    }

    [Fact]
    public void CountUpLabelReachesTargetThenStops()
    {
        GameObject go = Make("Score");
        UILabel label = go.AddComponent<UILabel>();
        IncreaseLabel counter = go.AddComponent<IncreaseLabel>();
        // SetAccountResult starts counting toward 500 without writing the label. After one second
        // the text is about halfway, between 240 and 260. After two seconds it is exactly 500, and
        // a little later the private bStartRefresh flag has turned off.
        counter.SetAccountResult(500);
        Assert.Equal("", label.text);

        Run(1f, 0.1f);
        Assert.InRange(int.Parse(label.text), 240, 260);
        Run(1f, 0.1f);
        Assert.Equal("500", label.text);
        Run(1.1f, 0.1f);
        Assert.False((bool)Field(counter, "bStartRefresh"));
    }

    [Fact]
    public void FpsLabelShowsRateMemoryAndColor()
    {
        GameObject go = Make("Fps");
        UILabel label = go.AddComponent<UILabel>();
        go.AddComponent<HudLabelFps>();

        // Three 0.2 s frames give 5 FPS, and the text starts with (3) followed by the rate and
        // then a memory figure ending in k. The colour goes from red at 5 FPS to yellow at 20 FPS
        // (0.05 s frames) and green at 100 FPS (0.01 s frames).
        Run(0.6f, 0.2f);
        Assert.StartsWith("(3)5.00 FPS\n used:", label.text);
        Assert.EndsWith("k", label.text);
        Assert.Equal(Color.red, label.material.color);
        Run(0.5f, 0.05f);
        Assert.Equal(Color.yellow, label.material.color);
        Run(1f, 0.01f);
        Assert.Equal(Color.green, label.material.color);
    }

    [Fact]
    public void LevelInfoRewritesLabelsEveryFrame()
    {
        GameObject root = Make("Root");
        UILabel exp = Child<UILabel>(root, "Exp"), level = Child<UILabel>(root, "Level");
        UISlider gauge = Child<UISlider>(root, "ExpGauge");
        LevelInfo info = Build<LevelInfo>(Make("Info"), i => { i.root = root; i.Exp = 40; i.Level = 7; });

        // ExpText is overwritten on the next frame from Exp and Level, so the labels read 40% and
        // 7 and the gauge reads 0.4.
        info.ExpText = "changed";
        Engine.Frame();
        Assert.Equal("40%", exp.text);
        Assert.Equal("7", level.text);
        Assert.Equal(0.4f, gauge.sliderValue, 3);
    }

    [Fact]
    public void TimedDestroyWaitsForItsTime()
    {
        GameObject go = Make("Effect");
        // The object still exists at 0.9 s and is gone by 1.1 s. Unity's overloaded == makes a
        // destroyed object compare equal to null.
        Build<DestroyThis>(go, d => d.fDestroyTime = 1f);
        Run(0.9f, 0.1f);
        Assert.True(go != null);
        Run(0.2f, 0.1f);
        Assert.True(go == null);
    }

    [Fact]
    public void SpriteLoopWrapsAfterEight()
    {
        UISprite sprite = Make("Sprite").AddComponent<UISprite>();
        Build<tiaozhanButton>(Make("Button"), b => b.sp = sprite);
        // The sprite name steps every 0.08 s from 01 to 08 and wraps back to 01 on the following
        // step.
        Engine.Frame(0.02f);
        Assert.Equal("01", sprite.spriteName);
        Run(0.08f * 7, 0.02f);
        Assert.Equal("08", sprite.spriteName);
        Run(0.08f, 0.02f);
        Assert.Equal("01", sprite.spriteName);
    }

    [Fact]
    public void StarSlotFillsGridAndDeletesOwnChildren()
    {
        GameObject panel = Make("Panel");
        UIPanel uiPanel = panel.AddComponent<UIPanel>();
        GameObject grid = Make("Grid", panel);
        grid.AddComponent<UIGrid>().cellWidth = 50f;
        GameObject prefab = Make("Star");
        GameObject slotGo = Make("Slot", panel);
        // With ItemCount 3 the slot fills the grid with three prefab copies at x = 0, 50 and 100,
        // which are multiples of the 50-unit cellWidth. The panel's refresh count ends at 3.
        StarSlot slot = Build<StarSlot>(slotGo, s => { s.RootGrid = grid; s.ItemPref = prefab; s.ItemCount = 3; });

        Engine.Frame();
        Assert.Equal(3, grid.transform.childCount);
        Assert.Equal(new[] { 0f, 50f, 100f }, grid.transform.Cast<Transform>().Select(t => t.localPosition.x));
        Assert.Equal(3, uiPanel.refreshCount);

        Make("A", slotGo);
        Make("B", slotGo);
        // DelItem removes only the slot's last own child, leaving A. DelAllItem removes all of the
        // slot's remaining children and never touches the three items in the grid.
        slot.DelItem();
        Assert.Equal("A", slotGo.transform.GetChild(0).name);
        Assert.Equal(1, slotGo.transform.childCount);
        Make("C", slotGo);
        slot.DelAllItem();
        Assert.Equal(0, slotGo.transform.childCount);
        Assert.Equal(3, grid.transform.childCount);
    }

    [Fact]
    public void SaleIconShowsItsValue()
    {
        UILabel label = Make("Label").AddComponent<UILabel>();
        SalePersentIcon icon = Make("Icon").AddComponent<SalePersentIcon>();
        icon.Label = label;
        // Setting _Sale writes the value straight to the label, with no frame needed.
        icon._Sale = 30;
        Assert.Equal("30", label.text);
    }

    [Fact]
    public void OptionClickOpensPopupOnlyWhenAssigned()
    {
        GameObject popup = Make("Setup");
        SetupPanelReceiver receiver = popup.AddComponent<SetupPanelReceiver>();
        popup.SetActive(false);
        GameObject button = Make("Option");
        OptionSetEventHandler handler = button.AddComponent<OptionSetEventHandler>();

        // While setup is unassigned, a click changes nothing. Once it is assigned, a click
        // activates the popup and sends ShowSetupPanel exactly once.
        button.SendMessage("OnClick");
        Assert.False(popup.activeSelf);
        handler.setup = popup;
        button.SendMessage("OnClick");
        Assert.True(popup.activeSelf);
        Assert.Equal(1, receiver.shown);
    }

    [Fact]
    public void DisplayEnemyMovesReversesAndStops()
    {
        GameObject go = Make("Enemy");
        HangarDisplayEnemy enemy = go.AddComponent<HangarDisplayEnemy>();
        // After one second the enemy is at x = 100. After four seconds it lies between 180 and
        // 220, so it has turned back. SetEnemyDisplay(false) clears the tag and freezes the enemy
        // in place.
        Run(1f);
        Assert.Equal(100f, go.transform.position.x, 1);
        Run(3f);
        Assert.InRange(go.transform.position.x, 180f, 220f);

        enemy.SetEnemyDisplay(false);
        Assert.Equal("Untagged", go.tag);
        float stopped = go.transform.position.x;
        Run(1f);
        Assert.Equal(stopped, go.transform.position.x);

        // SetEnemyDisplay(true) restores the Enemy tag and resets x to 0. The opposite signs of
        // the moves x1→x3 and x3→x4 prove the enemy reversed again.
        enemy.SetEnemyDisplay(true);
        Assert.Equal("Enemy", go.tag);
        Assert.Equal(0f, go.transform.position.x);
        Run(1f);
        float x1 = go.transform.position.x;
        Run(2f);
        float x3 = go.transform.position.x;
        Run(1f);
        float x4 = go.transform.position.x;
        Assert.InRange(System.Math.Abs(x1), 90f, 100f);
        Assert.True((x3 - x1) * (x4 - x3) < 0);
    }

    [Fact]
    public void HangarShowsAndHidesEverything()
    {
        GameObject hangar = Make("Hangar");
        GameObject child = Make("Child", hangar);
        HangarControl control = hangar.AddComponent<HangarControl>();
        // AllActive switches the hangar object itself and not only its children.
        control.AllActive(false);
        Assert.False(hangar.activeSelf);
        Assert.False(child.activeSelf);
        control.AllActive(true);
        Assert.True(child.activeInHierarchy);
    }

    [Fact]
    public void ScreenStaysOn()
    {
        // Adding SystemSetting sets NeverSleep at once, before any frame runs.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Make("Settings").AddComponent<SystemSetting>();
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void DangerWarningShowsOnlyWithBossSpawnerAndRotates()
    {
        GameObject warning = Make("Warning");
        warning.SetActive(false);
        UISprite sprite = warning.AddComponent<UISprite>();
        sprite.enabled = false;
        Danger_Warning_BeCare_Spr danger = warning.AddComponent<Danger_Warning_BeCare_Spr>();
        // Enabling the warning without a BossSpawner-tagged object leaves the sprite hidden. With
        // such an object present the sprite shows, and with Rotate set, two frames turn it 10
        // degrees about z.
        warning.SetActive(true);
        Assert.False(sprite.enabled);

        warning.SetActive(false);
        Make("Spawner").tag = "BossSpawner";
        danger.Rotate = true;
        warning.SetActive(true);
        Assert.True(sprite.enabled);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(10f, warning.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void TurntableSpinsThenEasesBack()
    {
        GameObject plane = Make("Plane");
        Plane3DAnim anim = plane.AddComponent<Plane3DAnim>();
        // At 90 degrees per second, one second of spin gives 90 degrees about y. Once _IsRotation
        // is cleared the plane eases back: it is still rotated at 0.5 s and back at identity by
        // 1.1 s.
        anim.speed = 90f;
        anim._IsRotation = true;
        Run(1f);
        Assert.Equal(90f, plane.transform.eulerAngles.y, 1);

        anim._IsRotation = false;
        Run(0.5f);
        Assert.NotEqual(Quaternion.identity, plane.transform.rotation);
        Run(0.6f);
        Assert.Equal(Quaternion.identity, plane.transform.rotation);
    }

    [Fact]
    public void LightFollowsThePlayer()
    {
        GameObject light = Make("Light");
        SetLightSource source = light.AddComponent<SetLightSource>();
        // No Player-tagged object exists yet, so the light stays unparented. Later frames parent
        // it to whichever object currently carries the Player tag, at local position (0, 5, 213).
        Engine.Frame();
        Assert.Null(light.transform.parent);

        GameObject player = Make("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(10, 0, 0);
        Engine.Frame();
        Assert.Same(player.transform, light.transform.parent);
        Assert.Equal(new Vector3(0, 5, 213), light.transform.localPosition);

        player.tag = "Untagged";
        GameObject next = Make("Player2");
        next.tag = "Player";
        Engine.Frame();
        Assert.Same(next.transform, light.transform.parent);

        // After ReInitPlayer, NewUpdate puts the light 3 units above the player in world space, so
        // (3, 7, 4) becomes (3, 10, 4).
        source.ReInitPlayer();
        next.transform.position = new Vector3(3, 7, 4);
        source.NewUpdate();
        Assert.Equal(new Vector3(3, 10, 4), light.transform.position);
    }
}

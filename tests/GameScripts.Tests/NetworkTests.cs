/*
 * These tests cover the WaitNetworkMgr overlay, the pause handler, the message-box callback, the
 * guest login's daily limit, the login auth request and a gacha result row. The constructor
 * registers the wait prefab. The overlay panel only exists after the first Show, so WaitPanel is
 * null until then. Guest and login tests check the recorded GameServer requests, values saved
 * through DataSerializeMgr, and the scene that ends up loaded.
 */
using System;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class NetworkTests : SceneTest
{
    /// <summary>
    /// The wait prefab is registered once per test, and again after Engine.Reset.
    /// </summary>
    public NetworkTests() { RegisterWaitPrefab(); }

    [Fact]
    public void WaitingOverlayKeepsOneKey()
    {
        WaitNetworkMgr wait = WaitNetworkMgr.Get;
        Assert.Null(WaitPanel());
        wait.Show("A");
        GameObject panel = WaitPanel();
        Assert.True(wait.IsUse("A"));
        // While key A holds the overlay, both Show and Hide with any other key throw.
        Assert.Throws<Exception>(() => wait.Show("B"));
        Assert.Throws<Exception>(() => wait.Hide("B"));

        Transform loop = panel.transform.Find("SpriteLoop");
        Run(0.25f, 0.05f);
        // After 0.25 s the spinner reads 270 degrees, which is the same angle as -90.
        Assert.Equal(270f, loop.eulerAngles.z, 1);
        UILabel context = panel.transform.Find("Context").GetComponent<UILabel>();
        Assert.Equal("", context.text);
        // The context line is empty at first. After about 5 s it changes to the connecting
        // message.
        Run(5f, 0.05f);
        Assert.Equal("Connecting to the server", context.text);
        wait.Hide("A");
        Assert.False(panel.activeSelf);
        Assert.False(wait.IsUse("A"));

        // Passing true for purchase mode hides the context line and shows the purchase warning
        // instead. HideForce closes the overlay without needing the key.
        wait.Show("P", true);
        Assert.False(panel.transform.Find("Context").gameObject.activeSelf);
        UILabel warning = panel.transform.Find("PackageItemLabel").GetComponent<UILabel>();
        Assert.True(warning.gameObject.activeSelf);
        Assert.Equal("Please wait while the purchase completes", warning.text);
        wait.HideForce();
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void WaitDemoShowsAndHidesEveryThreeSeconds()
    {
        Make("Demo").AddComponent<WaitNetworkTest>();
        // Timeline of WaitNetworkTest: not shown at 2.9 s, shown under key "test" by 3.5 s, hidden
        // by 6.5 s, shown again by 9.5 s.
        Run(2.9f, 0.1f);
        Assert.False(WaitNetworkMgr.Get.IsUse("test"));
        Run(0.6f, 0.1f);
        Assert.True(WaitNetworkMgr.Get.IsUse("test"));
        GameObject panel = WaitPanel();
        Run(3f, 0.1f);
        Assert.False(panel.activeSelf);
        Run(3f, 0.1f);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void PauseForceHidesTheOverlay()
    {
        GameObject app = Make("App");
        app.AddComponent<ApplicationPauseEvent>();
        WaitNetworkMgr.Get.Show("A");
        GameObject panel = WaitPanel();
        // Pausing leaves the overlay up. Resuming force-hides it even though key A was never
        // released.
        app.SendMessage("OnApplicationPause", true);
        Assert.True(panel.activeSelf);
        app.SendMessage("OnApplicationPause", false);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void MessageBoxButtonCallsBackOk()
    {
        CommonMessageBox box = MakeMessageBox();
        EventStartHandler handler = Build<EventStartHandler>(Make("Start"), h => h.msgBox = box);
        // The handler opens the box with "dd?" and only an OK button. OK closes it and logs "Log:
        // idOkTrue".
        Click(handler);
        Assert.True(box.Window.activeSelf);
        Assert.Equal("dd?", box.MessageLabel.text);
        Assert.True(box.ButtonOK.activeSelf);
        Assert.False(box.ButtonNO.activeSelf);
        Click(box.ButtonOK);
        Assert.False(box.Window.activeSelf);
        Assert.Equal("Log: idOkTrue", Debug.Lines.Last());
    }

    /// <summary>
    /// Each call builds a new message box, a loading view whose panel starts inactive, and a guest
    /// handler wired to that box.
    /// </summary>
    GuestLoginEventHandler GuestScene(out GameObject loadingPanel)
    {
        CommonMessageBox box = MakeMessageBox();
        GameObject view = Make("UILoadingView");
        loadingPanel = Make("Panel", view);
        loadingPanel.SetActive(false);
        view.AddComponent<UILoadingView>().LoadingPanel = loadingPanel;
        return Build<GuestLoginEventHandler>(Make("Guest"), g => g.sysMsg = box);
    }

    [Fact]
    public void GuestLoginAllowsFivePlaysADay()
    {
        // Each of the five plays clears the token and GameInfo, shows the loading panel and loads
        // MainGameScene, which removes the Guest object.
        for (int play = 1; play <= 5; play++)
        {
            Global.AccountInfo.AccessToken = "old";
            Click(GuestScene(out GameObject panel));
            Assert.True(panel.activeSelf);
            Assert.Null(Global.AccountInfo.AccessToken);
            Assert.Null(Global.PlayerInfo.GameInfo);
            Engine.Frame();
            Assert.Equal("MainGameScene", Application.loadedLevelName);
            Assert.Null(GameObject.Find("Guest"));
        }
        Engine.Reset();
        RegisterWaitPrefab();
        GuestLoginEventHandler sixth = GuestScene(out _);
        Click(sixth);
        Assert.False(Application.isLoadingLevel);
        Assert.Equal("Guest play is limited to 5 games a day.", sixth.sysMsg.MessageLabel.text);

        // The play count survives Engine.Reset through DataSerializeMgr. The sixth attempt is
        // refused with the limit message.
        GuestGameData saved = JsonMapper.ToObject<GuestGameData>(DataSerializeMgr.GetString("GuestGameData", ""));
        Assert.Equal(5, saved.countPlayed);
        // Moving lastPlayed back one day lets the sixth click load the scene, and the saved count
        // restarts at 1.
        saved.lastPlayed = DateTime.Now.AddDays(-1);
        DataSerializeMgr.SetString("GuestGameData", JsonMapper.ToJson(saved));
        Click(sixth);
        Assert.True(Application.isLoadingLevel);
        Assert.Equal(1, JsonMapper.ToObject<GuestGameData>(DataSerializeMgr.GetString("GuestGameData", "")).countPlayed);
    }

    [Fact]
    public void GuestLoginWithoutLoadingViewLoadsDirectly()
    {
        // No loading view exists here, so the handler loads the scene directly.
        GuestLoginEventHandler guest = Make("Guest").AddComponent<GuestLoginEventHandler>();
        Click(guest);
        Engine.Frame();
        Assert.Equal("MainGameScene", Application.loadedLevelName);
    }

    [Fact]
    public void LoginSendsAuthAndLoadsTheLobby()
    {
        LocalUserID.Get.m_szUserID = "kim";
        LocalUserID.Get.SaveInfo();
        GameObject input = Make("Input");
        UILabel inputLabel = Child<UILabel>(input, "UILabel");
        GameObject loop = Make("Loop"), loading = Make("Loading");
        AlphaTween tween = Make("Button").AddComponent<AlphaTween>();
        tween.gameObject.AddComponent<UISprite>();
        LoginSendEventHandler login = Build<LoginSendEventHandler>(Make("Login"), l =>
        {
            l.InputObj = input;
            l.BtnTweener = tween;
            l.m_spriteLoop = loop;
            l.m_SpriteLoading = loading;
        });
        // After 0.5 s the saved id "kim" shows in the input, the spinner is hidden and the button
        // sprite's alpha is pulsing, not steady at 1.
        Run(0.5f, 0.1f);
        Assert.Equal("kim", inputLabel.text);
        Assert.False(loop.activeSelf);
        Assert.NotEqual(1f, tween.GetComponent<UISprite>().alpha);

        Click(login);
        // The second click adds nothing: Single shows that only one AUTH_LD request was sent while
        // LOGIN_PROCESS held the overlay.
        Click(login);
        Assert.True(loop.activeSelf);
        Assert.True(WaitNetworkMgr.Get.IsUse("LOGIN_PROCESS"));
        GameObject panel = WaitPanel();
        GameServer.Request auth = Assert.Single(GameServer.Requests);
        Assert.Equal("AUTH_LD", auth.Api);
        JsonData body = JsonMapper.ToObject(auth.Body);
        Assert.Equal("test", (string)body["userid"]);
        // The device name and OS fields are copied from SystemInfo.
        Assert.Equal(SystemInfo.deviceModel, (string)body["devicename"]);
        Assert.Equal(SystemInfo.operatingSystem, (string)body["osinfo"]);
        Assert.StartsWith("token-test", Global.AccountInfo.AccessToken);

        // A 0.25 s frame turns the spinner, finishes the login, loads RenewalLobbyScene and
        // releases the overlay.
        Engine.Frame(0.25f);
        Assert.Equal(270f, loop.transform.eulerAngles.z, 1);
        Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
        Assert.False(WaitNetworkMgr.Get.IsUse("LOGIN_PROCESS"));
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void GachaRowFillsLabelsAndHidesItsEffect()
    {
        var clip = new AudioClip();
        Resources.Register("Sound/Sound/Cube_Result_Obj", clip);
        GameObject row = Make("Row");
        // The row is built inactive, so the label text and sprite name are set before its
        // components activate.
        row.SetActive(false);
        GachaItem item = row.AddComponent<GachaItem>();
        item.ItemLevel_Label = Child<UILabel>(row, "Level");
        item.ItemInfo_Label = Child<UILabel>(row, "Info");
        item.ItemIcon_Sprite = Child<UISprite>(row, "Icon");
        item.Item_Effect = Child<ParticleSystem>(row, "Effect");
        item.strLevel = "Lv.3";
        item.strItemInfo = "Magnet";
        item.strSpriteName = "PARTS_MAGNET";
        row.SetActive(true);

        // After 0.1 s the labels and icon are filled, the registered result sound has played once,
        // and the effect is showing. One second later the effect is hidden.
        Engine.Frame(0.1f);
        Assert.Equal("Lv.3", item.ItemLevel_Label.text);
        Assert.Equal("Magnet", item.ItemInfo_Label.text);
        Assert.Equal("PARTS_MAGNET", item.ItemIcon_Sprite.spriteName);
        Assert.Single(GameObject.Find("QSoundMgr").GetComponent<AudioSource>().played, clip);
        Assert.True(item.Item_Effect.gameObject.activeSelf);
        Run(1f, 0.1f);
        Assert.False(item.Item_Effect.gameObject.activeSelf);
    }
}

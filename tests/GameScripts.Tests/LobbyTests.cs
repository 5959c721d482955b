/*
 * These tests check the lobby's sortie flow against a hand-built scene. The constructor assembles
 * the lobby UI tree, gives the player one main ship and one sub ship, and sets the user id and
 * access token that later start requests must carry. Each test drives components directly or
 * through clicks, then checks panel visibility, label text, player state and the requests recorded
 * by GameServer. MakeStoryMap adds a 31-node story map wired to the shared start button, mode
 * panel and top menu, and seeds five passed stages. The story tests rely on that seed.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class LobbyTests : SceneTest
{
    GameObject uiRoot;
    CommonMessageBox box;
    PayPlaneMessgeBox payBox;
    TopMenuEvent topMenu;
    EventStartAndReady startButton;
    SelectModeLevel modePanel;
    PayPackageUIManager packages;
    GameObject loadingPanel;
    /// <summary>
    /// Both clips are kept as fields so StartButtonStatesAndClicks can check by reference which
    /// clip the button sound holds and which one the audio source played.
    /// </summary>
    readonly AudioClip startClip = new AudioClip(), supplyClip = new AudioClip();

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from this lobby with main
    /// ship (1, 1) and sub ship (1, 1, 101).
    /// </summary>
    public LobbyTests()
    {
        BuildLobby();
        AddMainShip(1, 1);
        AddSubShip(1, 1, 101);
        // SortieOffersLockedShipsAndStartsTheRest asserts that these two values come back in the
        // START request body.
        Global.PlayerInfo.UserID = "kim";
        Global.AccountInfo.AccessToken = "token";
    }

    /// <summary>The lobby scene as it loads at each start of the program.</summary>
    void BuildLobby()
    {
        uiRoot = Make("UIRoot");
        box = MakeMessageBox();
        GameObject payGo = Make("PayBox", uiRoot);
        // The pay box gets its three labels before it is hidden, so the tests can read what a
        // locked ship writes into them.
        payBox = Build<PayPlaneMessgeBox>(payGo, p =>
        {
            p.NameLabel = Child<UILabel>(payGo, "Name");
            p.CapacityLabel = Child<UILabel>(payGo, "Capacity");
            p.ScriptLabel = Child<UILabel>(payGo, "Script");
        });
        // It starts hidden, so the tests can treat its activation as proof that a locked ship sent
        // the player to it.
        payGo.SetActive(false);
        GameObject menuGo = Make("TopMenu", uiRoot);
        topMenu = menuGo.AddComponent<TopMenuEvent>();
        // The order is fixed because the tests index Panels by position: [0] Hangar, [1] Story,
        // [2] Store, [3] Ranking.
        topMenu.Panels = new[] { "Hangar", "Story", "Store", "Ranking" }.Select(n => Make(n, menuGo)).ToArray();
        GameObject loading = Make("UILoadingView", uiRoot);
        loadingPanel = Make("Panel", loading);
        // The loading panel starts inactive, so seeing it active in a test shows that a scene load
        // has begun.
        loadingPanel.SetActive(false);
        loading.AddComponent<UILoadingView>().LoadingPanel = loadingPanel;
        GameObject modeGo = Make("SelectModeLevelPanel", uiRoot);
        modePanel = modeGo.AddComponent<SelectModeLevel>();
        // The mode panel is hidden until a successful StartEvent shows it.
        modeGo.SetActive(false);
        UIButton button = MakeButton("StartButton", uiRoot);
        // UIButtonSound is on the button object so that SetBtnState can swap its audioClip between
        // startClip and supplyClip.
        button.gameObject.AddComponent<UIButtonSound>();
        startButton = Build<EventStartAndReady>(button.gameObject, e =>
        {
            e.MessageBox = box;
            e.PayBox = payBox;
            e.TopMenu = menuGo;
            e.StartAudioClip = startClip;
            e.DisseminationClip = supplyClip;
        });
        modePanel.m_EventStartAndReady = startButton;
        GameObject packagesGo = Make("Packages", uiRoot);
        // A component added to an inactive object in Unity does not run Awake until the object is
        // activated. The five inactive children are therefore created first, and the object is
        // activated afterwards so PayPackageUIManager sees them. Tests look each child up in
        // PackageDic by the PACKAGE_TYPE with the same name.
        packagesGo.SetActive(false);
        packages = packagesGo.AddComponent<PayPackageUIManager>();
        foreach (string name in new[] { "Bronze", "Silver", "Gold", "Infinity", "Vip" })
            Make(name, packagesGo).SetActive(false);
        packagesGo.SetActive(true);
        payBox.BuyTarget = button.gameObject;
        // This gives the pay box a "Buy" child whose click sends OnClickBuy to it. The tests reach
        // that child through transform.Find("Buy").
        Button(payGo, "Buy", payGo, "OnClickBuy");
    }

    /// <summary>
    /// The property reads Global each time, so it follows the new PlayerInfo assigned in
    /// StoryStarsAndCurrentShipsComeBackInANewRun.
    /// </summary>
    static PlayerInfo Player { get { return Global.PlayerInfo; } }

    [Fact]
    public void SortieOffersLockedShipsAndStartsTheRest()
    {
        // The list is emptied so that the locked ship (1, 2) is the only main ship left, and it is
        // the one checked as CurrentMainShip.
        Player.Inventory.MainShipList.Clear();
        AddMainShip(1, 2).IsLocked = true;
        // A locked current ship makes StartEvent return false and open the pay box filled with
        // that ship's name and power.
        Assert.False(startButton.StartEvent());
        Assert.True(payBox.gameObject.activeSelf);
        Assert.Equal("Saver II", payBox.NameLabel.text);
        Assert.Equal("Power 170", payBox.CapacityLabel.text);
        Assert.Equal(PayPlaneMessgeBox.PAYTYPE.MainPlane, payBox.PayType);
        // This traces the main unlock price: the player starts with 6000 core, and after Buy has
        // 1000 left, so 5000 was spent. Unlike the sub unlock, no confirmation box is asked for
        // first.
        Player.Core = 6000;
        Click(payBox.transform.Find("Buy"));
        Assert.False(payBox.gameObject.activeSelf);
        Assert.Equal("UNLOCK_MAIN", GameServer.Requests.Single().Api);
        Assert.False(Player.CurrentMainShip.IsLocked);
        Assert.Equal(1000, Player.Core);

        Player.Inventory.SubShipList.Clear();
        AddSubShip(1, 2, 201).IsLocked = true;
        // For the sub, Buy only opens a confirmation in the shared message box, and NO sends
        // nothing. Single still finds just the UNLOCK_MAIN request.
        Assert.False(startButton.StartEvent());
        Assert.Equal("Hawk", payBox.NameLabel.text);
        Assert.Equal("Power 80", payBox.CapacityLabel.text);
        Click(payBox.transform.Find("Buy"));
        Assert.Equal("Buy Hawk for 3,000 core?", box.MessageLabel.text);
        Click(box.ButtonNO);
        Assert.Single(GameServer.Requests);
        // The sub is still locked, so StartEvent routes to the pay box again. This time OK
        // confirms the purchase.
        startButton.StartEvent();
        Click(payBox.transform.Find("Buy"));
        Click(box.ButtonOK);
        Assert.Equal("UNLOCK_SUB", GameServer.Requests.Last().Api);
        Assert.False(Player.CurrentSub.IsLocked);
        // The requests are cleared so that Single further down sees only the START request.
        GameServer.Requests.Clear();

        Assert.True(startButton.StartEvent());
        Assert.True(modePanel.gameObject.activeSelf);
        // Hell mode at level 4 with stage 6 appear in the body as "mode" 2, "modelevel" 4 and
        // "stage" 6. The ship fields are both 1.
        SetupDataInfo.Get.ModeLevel = (int)MODE_LEVEL_TYPE.HELL;
        Player.HellModeCurrentLevel = 4;
        modePanel.OnWarpStart(6);
        Assert.True(loadingPanel.activeSelf);
        JsonData start = JsonMapper.ToObject(GameServer.Requests.Single().Body);
        Assert.Equal("kim", (string)start["userid"]);
        Assert.Equal("token", (string)start["accesstoken"]);
        Assert.Equal(1, (int)start["main"]);
        Assert.Equal(1, (int)start["sub"]);
        Assert.Equal(2, (int)start["mode"]);
        Assert.Equal(4, (int)start["modelevel"]);
        Assert.Equal(6, (int)start["stage"]);
        // One frame later the loaded scene name has changed to MainGameScene.
        Engine.Frame();
        Assert.Equal("MainGameScene", Application.loadedLevelName);
    }

    [Fact]
    public void SortieWithTicketsAndARecordOpensTheWarpPanel()
    {
        // The warp panel is created inactive. Becoming active is how the test sees that
        // ChooseGameStart chose it.
        GameObject warp = Make("LobbyWarpModePanel", uiRoot);
        WarpModePanel panel = warp.AddComponent<WarpModePanel>();
        panel.BestScoreLabel = Child<UILabel>(warp, "Best");
        panel.TicketLabel = Child<UILabel>(warp, "Tickets");
        LobbyWarpModeEventHandler go = Child<LobbyWarpModeEventHandler>(warp, "Go");
        warp.SetActive(false);
        // With two tickets and a best score of 12500, ChooseGameStart shows the warp panel
        // formatted as "12,500" and sends no START yet. Clicking Go sends it.
        Player.GameTicket.Quantity = 2;
        Player.playerBestContinueInfo.score.SetSafty(12500);

        startButton.ChooseGameStart(new REQ_START_V31 { userid = "kim", main = 1 });
        Assert.True(warp.activeSelf);
        Assert.Equal("12,500", panel.BestScoreLabel.text);
        Assert.Empty(GameServer.Requests);
        Click(go);
        Assert.Equal("START", GameServer.Requests.Single().Api);
    }

    [Fact]
    public void StartButtonStatesAndClicks()
    {
        GameObject storyGo = Make("Story");
        storyGo.SetActive(false);
        startButton.m_storyintroctrl = storyGo.AddComponent<storyintroctrl>();
        // In eStart the button shows FIT_BTN_READY with startClip. In eDissemination it shows
        // FIT_BTN_SUPPLY.
        startButton.SetBtnState(EventStartAndReady.BtnState.eStart);
        Assert.Equal("FIT_BTN_READY", startButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName);
        Assert.Same(startClip, startButton.GetComponent<UIButtonSound>().audioClip);
        startButton.SetBtnState(EventStartAndReady.BtnState.eDissemination);
        Assert.Equal("FIT_BTN_SUPPLY", startButton.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName);
        int tutorial = 0;
        Global.OnLobbyTutorialEvent = () => tutorial++;
        // A click in the supply state switches to the Store panel (index 2), hides Hangar, fires
        // the tutorial callback once and plays supplyClip through the NGUI Audio source.
        Click(startButton);
        Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_Store, Global.LobbyPanelType);
        Assert.True(topMenu.Panels[2].activeSelf);
        Assert.False(topMenu.Panels[0].activeSelf);
        Assert.Equal(1, tutorial);
        Assert.Same(supplyClip, GameObject.Find("NGUI Audio").GetComponent<AudioSource>().played.Single());
    }

    /// <summary>
    /// The manager gets the shared pay box and top menu, plus an inactive story controller.
    /// </summary>
    GameModeMgr MakeModeMgr()
    {
        GameObject storyGo = Make("Story");
        storyGo.SetActive(false);
        return Build<GameModeMgr>(Make("ModeMgr"), m =>
        {
            m.PayBox = payBox;
            m.TopMenu = topMenu;
            m.m_storyintroctrl = storyGo.AddComponent<storyintroctrl>();
        });
    }

    [Fact]
    public void StoryModeEntryChecksTheShips()
    {
        GameModeMgr mgr = MakeModeMgr();
        // The manager gets one frame to run before any messages are sent to it.
        Engine.Frame();
        topMenu.SetCurrentPanel(TopMenuEvent.TopMenuPanelType.Panel_Ranking);
        // A locked sub is set while the Ranking panel is current. Entering story mode then fills
        // the pay box with "Wing", and LobbyPanelType ends at Ranking even though StoryMode was
        // requested.
        Player.CurrentSub.IsLocked = true;
        topMenu.SetCurrentPanel(TopMenuEvent.TopMenuPanelType.Panel_StoryMode);
        mgr.SendMessage("EnterSelectStoryMode");
        Assert.Equal("Wing", payBox.NameLabel.text);
        Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_Ranking, Global.LobbyPanelType);

        // With the sub unlocked, entry succeeds. The Story panel is turned on even though it was
        // hidden just before, and Ranking is hidden.
        Player.CurrentSub.IsLocked = false;
        topMenu.Panels[1].SetActive(false);
        mgr.SendMessage("EnterSelectStoryMode");
        Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_StoryMode, Global.LobbyPanelType);
        Assert.True(topMenu.Panels[1].activeSelf);
        Assert.False(topMenu.Panels[3].activeSelf);

        Player.CurrentMainShip.IsLocked = true;
        // The label is cleared first so the assertion proves that the locked main ship rewrote it
        // with "Saver".
        payBox.NameLabel.text = "";
        mgr.SendMessage("EnterSelectStoryMode");
        Assert.Equal("Saver", payBox.NameLabel.text);
    }

    [Fact]
    public void PackageButtonsOpenTheirWindows()
    {
        VipPanelButton vip = Make("VipButton").AddComponent<VipPanelButton>();
        vip.OnVipButtonClick();
        vip.OnInfinityGifBoxClick();
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Vip].activeSelf);
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Infinity].activeSelf);
        // Once the player owns Bronze, the Bronze button leaves that package window closed.
        Player.IsHaveBronze = true;
        vip.OnBronzeGifBoxClick();
        Assert.False(packages.PackageDic[PACKAGE_TYPE.Bronze].activeSelf);

        GameObject storyGo = Make("Story");
        storyGo.SetActive(false);
        storyintroctrl story = storyGo.AddComponent<storyintroctrl>();
        story.OnSliverGifBoxClick();
        story.OnGoldGifBoxClick();
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Silver].activeSelf);
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Gold].activeSelf);
        // Exitgame is not among the five package children, so SetPackage returns false for it.
        Assert.False(packages.SetPackage(PACKAGE_TYPE.Exitgame, true, true));
    }

    /// <summary>
    /// The map has 31 nodes, story01 to story31, placed 100 apart on y. Node i gets enemy value
    /// 100*(i+1), boss sprite BOSS_(i+1), description "Stage (i+1)" and first-pass crystal
    /// 10*(i+1).
    /// </summary>
    storyintroctrl MakeStoryMap(out GameObject content, out Transform stars, System.Action<StoryCGInfoNode, int> setup = null)
    {
        GameObject map = Make("Map", uiRoot);
        UIDraggablePanel drag = map.AddComponent<UIDraggablePanel>();
        content = Make("Content", map);
        for (int i = 0; i < 31; i++)
        {
            GameObject node = Make(string.Format("story{0:00}", i + 1), content);
            node.transform.localPosition = new Vector3(0, i * 100f, 0);
            StoryCGInfoNode info = node.AddComponent<StoryCGInfoNode>();
            info.m_EnemyBattleVol = 100 * (i + 1);
            info.m_BossSpriteName = "BOSS_" + (i + 1);
            info.m_Describ = "Stage " + (i + 1);
            info.m_nFirstPassAwardCrytal = 10 * (i + 1);
            // The callback runs after the defaults are set, so any field it writes overrides them
            // for that index.
            setup?.Invoke(info, i);
            // Each node's Cube_1 child holds a collider, a checkbox and a follow marker with three
            // stars, a passed mark and a current mark. The story controller exposes these markers
            // as m_followCtrl.
            GameObject cube = Make("Cube_1", node);
            cube.AddComponent<BoxCollider>();
            cube.AddComponent<UICheckbox>();
            follow marker = cube.AddComponent<follow>();
            marker.m_Stars = new[] { Make("Star1", cube), Make("Star2", cube), Make("Star3", cube) };
            marker.m_PassedMark = Make("Passed", cube);
            marker.m_CurrentMark = Make("Current", cube);
        }
        GameObject bg = Make("BG", uiRoot);
        // Stars sits under BG, and SyncBG moves it opposite to the map content.
        stars = Make("Stars", bg).transform;
        GameObject storyGo = Make("Story", uiRoot);
        storyGo.SetActive(false);
        storyintroctrl story = storyGo.AddComponent<storyintroctrl>();
        story.m_pUIDraggablePanel = drag;
        story.m_SyncBG = bg.AddComponent<SyncBG>();
        story.m_SyncBG.Stars = stars;
        story.m_CapabilityIncreasePanel_Hint = Child<CapabilityIncreasePanel>(storyGo, "Hint");
        story.m_UILoadingSprite = Child<UISprite>(storyGo, "Loading");
        story.m_pHandarPanelObj = Make("Hangar", storyGo);
        GameObject infoBox = Make("InfoBox", storyGo);
        story.m_StoryInfoMsgBox = Build<StoryInfoMsgBox>(infoBox, b =>
        {
            b.BossSprite = Child<UISprite>(infoBox, "Boss");
            b.DescLabel = Child<UILabel>(infoBox, "Desc");
            b.EnemyLabel = Child<UILabel>(infoBox, "Enemy");
            b.OurLabel = Child<UILabel>(infoBox, "Our");
            b.AwardLabel = Child<UILabel>(infoBox, "Award");
            b.TitleLabel = Child<UILabel>(infoBox, "Title");
        });
        story.m_UISprite = Enumerable.Range(0, 6).Select(i => Child<UISprite>(storyGo, "CG" + i)).ToArray();
        story.m_FirstStageTeacherSprite = Child<UISprite>(storyGo, "Teacher");
        story.m_TextIntroObj = Child<UILabel>(storyGo, "Text");
        story.m_TypewriterEffect = story.m_TextIntroObj.gameObject.AddComponent<TypewriterEffect>();
        story.m_uiBlackBG = Child<UISprite>(storyGo, "Black");
        story.m_QuickSkipScreenTrapper = MakeButton("Trapper", storyGo);
        story.m_pCGShowPanel = Make("CGPanel", storyGo);
        story.PanelIntoBG = Make("IntoBG", storyGo);
        story.IntoArrowLeft = Make("Left", storyGo);
        story.IntoArrowRight = Make("Right", storyGo);
        story.BtnSkipPanel = Make("Skip", storyGo);
        story.m_SkipNextText = Child<UILabel>(storyGo, "SkipText");
        story.m_BtnSkipCG = MakeButton("SkipCG", storyGo);
        story.m_EventStartAndReady = startButton;
        story.m_SelectModeLevel = modePanel;
        story.TopMenu = topMenu;
        startButton.m_storyintroctrl = story;
        // The seed marks stage 5 as the highest one passed and gives three stars to indexes 0 to
        // 3. Index 4 is left with no stars.
        Player.nPassMaxStoryStageID = 5;
        for (int i = 0; i < 4; i++) Player.m_StoryStage_AwardStarNum[i].StoryAwardStarNum_stage = 3;
        return story;
    }

    [Fact]
    public void StoryMapShowsPassedStagesAndGatesWeakFleets()
    {
        Player.isCompUpgradeTutorial = true;
        storyintroctrl story = MakeStoryMap(out GameObject content, out Transform stars);
        story.gameObject.SetActive(true);
        // Right after activation, fStageFlightNum[4] already holds 500, which is node 5's enemy
        // value of 100*5.
        Assert.Equal(500f, Player.fStageFlightNum[4]);
        Engine.Frame();
        // This traces the scroll for stage 5. Its node sits at y 400 (index 4 × 100), so the
        // content moves to -400 and the stars move the opposite way to +400.
        Assert.Equal(-400f, content.transform.localPosition.y);
        Assert.Equal(400f, stars.localPosition.y);
        Assert.Equal(5, story.m_CurrentStoryStage);
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Silver].activeSelf);
        Assert.Equal(3, story.m_nStoryGotStars[0]);
        // An index with no stars yet reads -1, not 0.
        Assert.Equal(-1, story.m_nStoryGotStars[4]);

        // Indexes 1, 4 and 5 are a passed stage, the current (highest) stage and a locked stage.
        follow passed = story.m_followCtrl[1], current = story.m_followCtrl[4], locked = story.m_followCtrl[5];
        // Checking the locked node by hand is undone after one frame, along with its collider and
        // marks.
        locked.m_CB.isChecked = true;
        Engine.Frame();
        Assert.True(passed.m_PassedMark.activeSelf && passed.m_CB.collider.enabled && !passed.m_bIsMaxStage);
        Assert.True(current.m_bIsMaxStage && current.m_CurrentMark.activeSelf && !passed.m_CurrentMark.activeSelf);
        Assert.True(passed.m_Stars[2].activeSelf);
        Assert.False(locked.m_Stars[0].activeSelf);
        Assert.False(locked.m_PassedMark.activeSelf || locked.m_CB.collider.enabled || locked.m_CB.isChecked);

        // Stage 5 has enemy 500 against "our" 180, so the info box loads. However, skipping the CG
        // is disabled, the capability hint opens with Cap_Not_Enough, and nothing starts.
        story.OnStoryClick(story.m_followCtrl[4].gameObject);
        StoryInfoMsgBox info = story.m_StoryInfoMsgBox;
        Assert.Equal("BOSS_5", info.BossSprite.spriteName);
        Assert.Equal("Stage 5", info.DescLabel.text);
        Assert.Equal("500", info.EnemyLabel.text);
        Assert.Equal("180", info.OurLabel.text);
        // The award text is node 5's 10*5 crystals with a space on each side.
        Assert.Equal(" 50 ", info.AwardLabel.text);
        Assert.Equal("第 5 关", info.TitleLabel.text);
        Assert.False(story.m_BtnSkipCG.enabled);
        Assert.True(story.m_CapabilityIncreasePanel_Hint.gameObject.activeSelf);
        Assert.Equal(CAPABILITY_TYPE.Cap_Not_Enough, story.m_CapabilityIncreasePanel_Hint.m_capability_type);
        // Closing the hint opens the Vip package window.
        story.OnCapabilityIncreasePanelClose();
        Assert.False(story.m_CapabilityIncreasePanel_Hint.gameObject.activeSelf);
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Vip].activeSelf);
        Assert.False(story.m_bStart);

        // Stage 2 is already passed, so the award label is empty and the CG state waits on the
        // full fade-out.
        story.OnStoryClick(story.m_followCtrl[1].gameObject);
        Assert.Equal(2, story.m_CurrentStoryStage);
        Assert.True(story.m_BtnSkipCG.enabled);
        Assert.Equal("", info.AwardLabel.text);
        Assert.Equal(eCGShowStage.eCGShowStage_CG_AllFadeOut_Waitting, story.m_eCGShowStage);

        // SaveInfo copies m_nStoryGotStars into the player's per-stage star records.
        story.m_nStoryGotStars[4] = 2;
        story.SaveInfo();
        Assert.Equal(2, Player.m_StoryStage_AwardStarNum[4].StoryAwardStarNum_stage);

        story.m_bStart = false;
        info.SetShow(false);
        // In eStart a click reopens the info box for the selected stage 2. In eReady a click
        // starts the stage.
        startButton.ButtonState = EventStartAndReady.BtnState.eStart;
        Click(startButton);
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("第 2 关", info.TitleLabel.text);
        startButton.ButtonState = EventStartAndReady.BtnState.eReady;
        Click(startButton);
        Assert.True(story.m_bStart);
    }

    [Fact]
    public void NewPlayerStoryIntroPlaysTheFirstStage()
    {
        storyintroctrl story = MakeStoryMap(out _, out _);
        // With no stages passed, OnStoryPress starts at index 0.
        Player.nPassMaxStoryStageID = 0;
        story.gameObject.SetActive(true);
        Engine.Frame();
        story.OnStoryPress();
        Assert.True(story.m_bStart);
        Assert.Equal(0, story.m_nSelectedStoryIdx);
    }

    [Fact]
    public void StoryStarsAndCurrentShipsComeBackInANewRun()
    {
        storyintroctrl story = MakeStoryMap(out _, out _);
        story.gameObject.SetActive(true);
        Engine.Frame();
        // The ship indexes and stage stars set here must survive Engine.Reset and a fresh
        // PlayerInfo.
        Player.GameInfo.CurrentMainShipIdx = 2;
        Player.GameInfo.CurrentSubShipIdx = 3;
        story.m_nStoryGotStars[4] = 2;
        story.SaveInfo();

        Engine.Reset();
        Global.PlayerInfo = new PlayerInfo();
        BuildLobby();
        Assert.Equal(2, Player.GameInfo.CurrentMainShipIdx);
        Assert.Equal(3, Player.GameInfo.CurrentSubShipIdx);
        story = MakeStoryMap(out _, out _);
        story.gameObject.SetActive(true);
        // 0.04 s of running is enough for the stars to come back: index 4 shows two of its three
        // stars, and index 5 is still -1.
        Run(0.04f);
        Assert.Equal(2, story.m_nStoryGotStars[4]);
        Assert.True(story.m_followCtrl[4].m_Stars[1].activeSelf);
        Assert.False(story.m_followCtrl[4].m_Stars[2].activeSelf);
        Assert.Equal(-1, story.m_nStoryGotStars[5]);
    }

    [Fact]
    public void StageIntroPlaysPanelsThenStartsTheStage()
    {
        UIAtlas atlas = MakeAtlas("Dialog", "TALK_A", "TALK_B");
        storyintroctrl story = MakeStoryMap(out _, out _, (info, i) =>
        {
            // Only index 1 (stage 2) is changed. It gets the dialog intro with two panels, two
            // lines of text and an enemy value of 380.
            if (i != 1) return;
            info.m_eStoryApearWay = eStoryApearWay.eStoryApearWay_1_2_dialog;
            info.m_UIAtlas_dialog2 = atlas;
            info.m_CG_SpriteName = new[] { "TALK_A", "TALK_B" };
            info.m_sCGWords = new[] { "Pilot, wake up.", "Bosses ahead." };
            info.m_EnemyBattleVol = 380;
        });
        story.gameObject.SetActive(true);
        Engine.Frame();
        story.m_CurrentStoryStage = 2;
        story.StartCurrentStageCG_Play();
        // The first call only opens the Vip window and does not start. The second call begins the
        // intro with the black background fully opaque and the second panel scaled to 64.
        Assert.True(packages.PackageDic[PACKAGE_TYPE.Vip].activeSelf);
        Assert.False(story.m_bStart);
        story.StartCurrentStageCG_Play();
        Assert.Equal(1f, story.m_uiBlackBG.alpha);
        Assert.Equal(new Vector3(64, 64, 1), story.m_UISprite[1].transform.localScale);

        // After 0.5 s the first panel is fully shown with the first line. A skip click then swaps
        // to the second panel, its line and the right arrow.
        Run(0.5f, 0.05f);
        Assert.Equal(1f, story.m_UISprite[0].alpha);
        Assert.Equal(0f, story.m_UISprite[1].alpha);
        Assert.Equal("Pilot, wake up.", story.m_TextIntroObj.text);
        story.OnSkipCGClick();
        Run(0.5f, 0.05f);
        Assert.Equal(0f, story.m_UISprite[0].alpha);
        Assert.Equal(1f, story.m_UISprite[1].alpha);
        Assert.Equal("Bosses ahead.", story.m_TextIntroObj.text);
        Assert.True(story.IntoArrowRight.activeSelf);

        // Skipping on the last panel hides the skip panel and starts the fade. At 0.6 s the black
        // background is about half faded and no request has been sent. At 1.2 s it is clear and
        // START goes out for stage 2.
        story.OnSkipCGClick();
        Assert.False(story.BtnSkipPanel.activeSelf);
        Run(0.6f, 0.05f);
        Assert.Equal(0f, story.m_UISprite[1].alpha);
        Assert.InRange(story.m_uiBlackBG.alpha, 0.4f, 0.6f);
        Assert.Empty(GameServer.Requests);
        Run(0.6f, 0.05f);
        Assert.Equal(0f, story.m_uiBlackBG.alpha);
        Assert.Equal(1, SetupDataInfo.Get.ModeLevel);
        Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_StoryMode, Global.LobbyPanelType);
        // The stage start leaves one each of items 107 and 116, and a hurt ratio of 0.9.
        Assert.Equal(1, Player.Inventory.FindStoreItem(107).Quantity);
        Assert.Equal(1, Player.Inventory.FindStoreItem(116).Quantity);
        Assert.Equal(0.9f, Player.fHurtRatio, 3);
        Assert.Equal(2, Player.nCurrentSelectStoryStageID);
        Assert.Equal(2, (int)JsonMapper.ToObject(GameServer.Requests.Single().Body)["stage"]);
    }

    [Fact]
    public void StageWithoutStoryGoesToTheFadeAndSetsTheDamageFloors()
    {
        // Index 2 (stage 3) gets enemy value 2000 and every other node gets 100.
        storyintroctrl story = MakeStoryMap(out _, out _, (info, i) => info.m_EnemyBattleVol = i == 2 ? 2000 : 100);
        story.gameObject.SetActive(true);
        Engine.Frame();
        Player.Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, 4);
        // The first START request is set to fail once.
        GameServer.FailNext("START", 1);
        story.m_CurrentStoryStage = 3;
        // Stage 3 has no story, so StartCG goes straight to waiting on the fade and the intro
        // background stays hidden.
        story.StartCG();
        Assert.Equal(eCGShowStage.eCGShowStage_CG_AllFadeOut_Waitting, story.m_eCGShowStage);
        Assert.False(story.PanelIntoBG.activeSelf);
        Run(1.3f, 0.05f);
        // Stage 3 sets the hurt ratio to 0.2, and the 4 bombs already held stay at 4.
        Assert.Equal(0.2f, Player.fHurtRatio, 3);
        Assert.Equal(4, Player.Inventory.FindStoreItem(107).Quantity);

        // Main ship (2, 10, 1101) is selected before replaying stage 1. With it, the hurt ratio
        // comes out at 0.4.
        AddMainShip(2, 10, 1101);
        Player.GameInfo.CurrentMainShipIdx = 2;
        story.m_CurrentStoryStage = 1;
        story.StartCG();
        Run(1.3f, 0.05f);
        Assert.Equal(0.4f, Player.fHurtRatio, 3);
    }
}

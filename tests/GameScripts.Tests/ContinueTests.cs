/*
 * Covers what follows the loss of the player's ship: the continue dialog with its plane picker and
 * countdown, the paid revive dialog, the finish request that ends a run with its failure prompts,
 * the game-over screen and the hell-mode clear sequence. Each test starts from a ship control
 * whose ship has 35 HP, three main ships with the third locked, a result panel, a loading view and
 * a rank panel. GameInfo's game-over and continue callbacks are logged into events. The checks
 * read GameInfo, the player ship, server and store requests, the message box and the loaded scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ContinueTests : SceneTest
{
    /// <summary>
    /// Records the two rank updates in the order they arrive; FinishRequestAppliesTheResult expects
    /// old before new.
    /// </summary>
    class RankPanel : MonoBehaviour
    {
        public List<string> calls = new List<string>();
        void UpdateMyOldRankInfo() { calls.Add("old"); }
        void UpdateMyNewRankInfo() { calls.Add("new"); }
    }

    readonly CommonMessageBox box;
    readonly GameObject uiRoot;
    readonly GameObject ship;
    readonly PlayerControlMgr control;
    readonly ResultPanelHandler result;
    readonly RankPanel ranks;
    readonly List<string> events = new List<string>();

    public ContinueTests()
    {
        RegisterWaitPrefab();
        box = MakeMessageBox();
        uiRoot = Make("UIRoot");
        GameObject loading = Make("UILoadingView");
        loading.AddComponent<UILoadingView>().LoadingPanel = Make("Panel", loading);
        AddMainShip(1, 1);
        AddMainShip(2, 2);
        AddMainShip(3, 10).IsLocked = true;
        control = MakeShipControl();
        Engine.Frame();
        ship = control.PlayerShip;
        // This 35 HP is what the finish paths record as fLastHP and send as last_hp.
        ship.GetComponent<DamageInfo>().CurrentHp = 35f;
        GameObject resultGo = Make("IngameResultPanel", uiRoot);
        result = Build<ResultPanelHandler>(resultGo, r =>
        {
            r.TitleLabel = Child<UILabel>(resultGo, "Title");
            r.PartsPanel = Make("Parts", resultGo);
            r.PartsCountLabel = Child<UILabel>(r.PartsPanel, "Count");
        });
        GameObject grid = Make("ItemGrid", resultGo);
        for (int i = 1; i <= 2; i++)
        {
            GameObject check = Make("Checkbox" + i, grid);
            Make("ItemCountLabel", check);
            Make("ItemCountSprite", check);
        }
        ranks = Make("Ranks").AddComponent<RankPanel>();
        GameInfo game = Global.PlayerInfo.GameInfo;
        game.OnGameOver = () => events.Add("gameover");
        game.OnContinueGame += () => events.Add("continue");
    }

    static GameInfo Game { get { return Global.PlayerInfo.GameInfo; } }

    /// <summary>
    /// Builds the continue dialog with one grid item per plane, spaced 100 units apart along x, so
    /// the grid's centring decides which plane is picked. The timer text starts at scale 100 so
    /// that the countdown's pulse can be measured. The dialog must hide itself during its first
    /// frame.
    /// </summary>
    ContinueGameDialog MakeContinueDialog(params MAIN_PLANE_TYPE[] planes)
    {
        GameObject panel = Make("ContinuePanel", uiRoot);
        panel.SetActive(false);
        ContinueGameDialog dialog = panel.AddComponent<ContinueGameDialog>();
        dialog.targetPanel = panel.AddComponent<UIPanel>();
        dialog.dialogTitle = Child<UILabel>(panel, "Title");
        dialog.dialogInfoMsg = Child<UILabel>(panel, "Info");
        dialog.dialogTagInfo = Child<UILabel>(panel, "TagInfo");
        dialog.dialogPlaneInfo = Child<UILabel>(panel, "PlaneInfo");
        dialog.GoldPriceLabel = Child<UILabel>(panel, "GoldPrice");
        dialog.ContinueCountLabel = Child<UILabel>(panel, "Count");
        dialog.tkdialogSelectTime = Child<tk2dTextMesh>(panel, "Time");
        dialog.tkdialogSelectTime.transform.localScale = new Vector3(100, 100, 1);
        dialog.ContinueSprite = Child<UISprite>(panel, "Continue");
        dialog.GoButtonNonMoneyBack = Child<UISlicedSprite>(panel, "NoMoney");
        dialog.GoButton = Child<UIButton>(panel, "Go");
        dialog.GoldIconSprite = Make("GoldIcon", panel);
        dialog.resultPanel = result.gameObject;
        dialog.rankChangePanel = ranks.gameObject;
        GameObject selector = Make("Selector", panel);
        selector.AddComponent<UIPanel>();
        GameObject grid = Make("Grid", selector);
        grid.AddComponent<UICenterOnChild>();
        for (int i = 0; i < planes.Length; i++)
        {
            GameObject item = Make(planes[i].ToString(), grid);
            item.transform.localPosition = new Vector3(i * 100f, 0, 0);
            item.AddComponent<ContinueGridPlaneItem>().planeType = planes[i];
        }
        panel.SetActive(true);
        Engine.Frame();
        Assert.False(panel.activeSelf);
        return dialog;
    }

    [Fact]
    public void ContinueDialogCountsDownAndContinuesWithThePickedPlane()
    {
        var countClip = new AudioClip();
        // The count sound is registered under its resource path so the test can find it among the
        // clips played by QSoundMgr's AudioSource.
        Resources.Register("Sound/Sound/Count_10_Obj", countClip);
        Game.ContinueChance = 2;
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver2, MAIN_PLANE_TYPE.Shooter1);
        dialog.ShowDialog();
        // The dialog opens after a delay: it is still hidden at 1.4 s and shown after 1.5 s plus a
        // 0.001 s frame.
        Run(1.4f, 0.1f);
        Assert.False(dialog.gameObject.activeSelf);
        Run(0.1f, 0.1f);
        Engine.Frame(0.001f);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("Continue with your wings!", dialog.dialogTitle.text);
        Assert.Equal("2", dialog.ContinueCountLabel.text);
        Assert.Equal("Pick a plane", dialog.dialogInfoMsg.text);

        // The countdown starts at 10 with a pulse of the timer text. Its scale goes from the base
        // of 100 to above 150, then falls below 100 within 0.1 s. One second later the text reads
        // 9.
        Assert.Equal("10", dialog.tkdialogSelectTime.shownText);
        Assert.Contains(countClip, GameObject.Find("QSoundMgr").GetComponent<AudioSource>().played);
        Assert.True(dialog.tkdialogSelectTime.transform.localScale.x > 150f);
        Run(0.1f, 0.02f);
        Assert.True(dialog.tkdialogSelectTime.transform.localScale.x < 100f);
        Run(1f, 0.1f);
        Assert.Equal("9", dialog.tkdialogSelectTime.shownText);

        // With the grid at rest, the item at x 0, Saver2, is picked. The game switches to ship
        // index 2, raises one continue, destroys the old ship and spawns a single Saver2 ship.
        dialog.OnRequestContinue();
        Assert.Equal(2, Game.CurrentMainShipIdx);
        Assert.Equal(new[] { "continue" }, events);
        Assert.False(dialog.gameObject.activeSelf);
        Assert.True(ship == null);
        Assert.Equal(MAIN_PLANE_TYPE.Saver2, OnlyPlayer().GetComponent<PlayerBehavior>().planeType);

        // Neither request below continues. The first would pick Saver2, which is now in
        // UsedMainShip. After the grid moves by -100, the centred item is Shooter1 at x 100, and
        // that also leaves the index at 1.
        Game.UsedMainShip.Add(MAIN_PLANE_TYPE.Saver2);
        Game.CurrentMainShipIdx = 1;
        dialog.gameObject.SetActiveRecursively(true);
        dialog.OnRequestContinue();
        dialog.GetComponentInChildren<UICenterOnChild>().transform.localPosition = new Vector3(-100, 0, 0);
        dialog.OnRequestContinue();
        Assert.Equal(1, Game.CurrentMainShipIdx);
        Assert.Single(events);

        // With no continue chance left, the countdown runs out within the next 10.5 s and ends the
        // game.
        Game.ContinueChance = 0;
        Run(10.5f, 0.1f);
        Assert.Equal(new[] { "continue", "gameover" }, events);
        Assert.True(ship == null);
    }

    /// <summary>
    /// Checks that exactly one Player-tagged object exists and that it is the control's ship, so a
    /// continue replaced the ship rather than adding a second one.
    /// </summary>
    GameObject OnlyPlayer()
    {
        GameObject player = GameObject.FindGameObjectsWithTag("Player").Single();
        Assert.Same(control.PlayerShip, player);
        return player;
    }

    [Fact]
    public void ContinueDialogInHellModeShowsTheHellTexts()
    {
        SetupDataInfo.Get.ModeLevel = (int)MODE_LEVEL_TYPE.HELL;
        Game.ContinueChance = 1;
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        dialog.ShowDialog();
        Run(1.6f, 0.1f);
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("Continue with your wings!", dialog.dialogTitle.text);
        Assert.Equal("Hell mode: each plane flies once", dialog.dialogPlaneInfo.text);
    }

    [Fact]
    public void ContinueDialogWithoutChoicesGoesToTheResult()
    {
        Game.ContinueChance = 1;
        // With no planes to pick, ShowDialog ends the game at once and never shows the dialog. One
        // server request follows within 2.6 s.
        ContinueGameDialog empty = MakeContinueDialog();
        empty.ShowDialog();
        Assert.Equal(new[] { "gameover" }, events);
        Assert.False(empty.gameObject.activeSelf);
        Run(2.6f, 0.1f);
        Assert.Single(GameServer.Requests);

        events.Clear();
        Game.ContinueChance = 0;
        ContinueGameDialog soldOut = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        soldOut.ShowDialog();
        Assert.Equal(new[] { "gameover" }, events);
        // The finish request goes out between 2.4 and 2.6 s after game over: at 2.4 s only the
        // earlier request exists, and at 2.6 s both FINISH_WARP requests do.
        Run(2.4f, 0.1f);
        Assert.Single(GameServer.Requests);
        Run(0.2f, 0.1f);
        Assert.Equal(2, GameServer.Requests.Count(r => r.Api == "FINISH_WARP"));
    }

    [Fact]
    public void FinishRequestAppliesTheResult()
    {
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        Game.GetCore = 300;
        Game.Score = 5000;
        Game.BossID = 4;
        // OnRequestResult records the 35 HP and a loss at once. The ship is destroyed 0.1 s later,
        // and by 2.6 s the finish request carries last_hp 35.
        dialog.OnRequestResult();
        Assert.Equal(35f, Game.fLastHP);
        Assert.False(Game.IsWinPass);
        Engine.Frame(0.1f);
        Assert.True(ship == null);
        Run(2.5f, 0.1f);
        GameServer.Request finish = GameServer.Requests.Single();
        Assert.Contains("\"last_hp\":35", finish.Body);
        Assert.False(WaitNetworkMgr.Get.IsUse("REQ_FINISH"));
        // Applying the reply updates the rank panel old then new and keeps the run's 300 cores and
        // boss 4. It shows GAME OVER with the second item's count label hidden.
        Assert.Equal(new[] { "old", "new" }, ranks.calls);
        Assert.Equal(300, Global.PlayerInfo.Core);
        Assert.Equal(4, Global.PlayerInfo.playerBestContinueInfo.bossIndex.GetSafty());
        Assert.True(Global.PlayerInfo.IsCrossMarketingPlay);
        Assert.Equal("GAME OVER", result.TitleLabel.text);
        Assert.False(result.transform.Find("ItemGrid/Checkbox2/ItemCountLabel").gameObject.activeSelf);

        result.TitleLabel.text = "";
        dialog.RequestHellModeFinish();
        Assert.Equal(2, GameServer.Requests.Count);
        Assert.Equal("", result.TitleLabel.text);
    }

    [Fact]
    public void FinishFailuresOfferTheRightWayOut()
    {
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        Global.AccountInfo.AccessToken = "token";
        Run(1f);
        // Code 102 asks for a new login and resets the running time; code 99 shows the server's
        // own text. The boxes queue: the first OK clears the access token and brings up the
        // code-99 box, whose OK leads to LoginScene.
        GameServer.FailNext("FINISH_WARP", 102);
        dialog.RequestEasyModeFinish();
        Assert.Equal("You have played for a long time. Please log in again.", box.MessageLabel.text);
        Assert.Equal(0f, Global.ClientRuningTime.RunningSeconds, 3);
        GameServer.FailNext("FINISH_WARP", 99, "Server maintenance");
        dialog.RequestEasyModeFinish();
        Assert.False(WaitNetworkMgr.Get.IsUse("REQ_FINISH"));
        Click(box.ButtonOK);
        Assert.Null(Global.AccountInfo.AccessToken);
        Assert.Equal("Server maintenance", box.MessageLabel.text);
        Click(box.ButtonOK);
        Engine.Frame();
        Assert.Equal("LoginScene", Application.loadedLevelName);
    }

    [Fact]
    public void FinishFailuresRetryOrGoToTheLobby()
    {
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        // Code 5 offers a retry with both OK and NO, and OK sends the finish again, giving two
        // requests.
        GameServer.FailNext("FINISH_WARP", 5);
        SetupDataInfo.Get.ModeLevel = (int)MODE_LEVEL_TYPE.EASY;
        dialog.RequestEasyModeFinish();
        Assert.Equal("The result could not be sent. Try again?", box.MessageLabel.text);
        Assert.True(box.ButtonNO.activeSelf);
        Click(box.ButtonOK);
        Assert.Equal(2, GameServer.Requests.Count);

        // The retry also covers the delayed finish of OnRequestResult: after 2.6 s the prompt is
        // up, and the second try after OK succeeds and shows GAME OVER.
        GameServer.FailNext("FINISH_WARP", 5);
        dialog.OnRequestResult();
        Run(2.6f, 0.1f);
        Click(box.ButtonOK);
        Assert.Equal("GAME OVER", result.TitleLabel.text);

        GameServer.FailNext("FINISH_WARP", 5);
        dialog.RequestEasyModeFinish();
        // NO gives up: the lobby is set to open on the ranking panel, and RenewalLobbyScene loads
        // on the next frame.
        Click(box.ButtonNO);
        Assert.Equal(TopMenuEvent.TopMenuPanelType.Panel_Ranking, Global.LobbyPanelType);
        Engine.Frame();
        Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
    }

    /// <summary>
    /// Writes the favourite slots, then builds the HP bar under UIRoot/MainUICamera/HUD and the
    /// revive dialog with a left and a right choice. favourites needs at least as many entries as
    /// GetDataArr returns. The fill drops to 0.2 after start-up so that a revive can be seen
    /// restoring it.
    /// </summary>
    NewContinueGameDialog MakeReviveDialog(int[] favourites)
    {
        int[] slots = Global.FavorDataMng.GetDataArr();
        for (int i = 0; i < slots.Length; i++) slots[i] = favourites[i];
        GameObject hud = Make("Player_Hp", Make("HUD", Make("MainUICamera", uiRoot)));
        Build<HUD_PlayerHp>(hud, h =>
        {
            h._fg = Child<UIFilledSprite>(hud, "Fg").gameObject;
            h._Effect_Fg = Child<UIFilledSprite>(hud, "EffectFg").gameObject;
        });
        GameObject root = Make("Revive");
        NewContinueGameDialog dialog = Build<NewContinueGameDialog>(root, d =>
        {
            d.targetPanel = root.AddComponent<UIPanel>();
            d.AllNewChild = Make("All", root);
            d.resultPanel = result.gameObject;
            d.rankChangePanel = ranks.gameObject;
            d.ChoicePlane_L = Make("Left", d.AllNewChild);
            d.ChoicePlane_R = Make("Right", d.AllNewChild);
            ChoicePlane left = d.ChoicePlane_L.AddComponent<ChoicePlane>();
            left.ShipSprite = Child<UISprite>(d.ChoicePlane_L, "Ship");
            left.PriceLabel = Child<UILabel>(d.ChoicePlane_L, "Price");
            d.ChoicePlane_R.AddComponent<ChoicePlane>()._LeftOrRight = ChoicePlane.EM_LeftOrRight.Right;
        });
        Engine.Frame();
        hud.transform.Find("Fg").GetComponent<UIFilledSprite>().fillAmount = 0.2f;
        return dialog;
    }

    [Fact]
    public void ReviveDialogRevivesTheSameShipForCrystals()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { 2, 1, -1 });
        // With favourite slots 2 and 1, the left choice lists ships 1 and 2 in index order.
        Assert.Equal(new[] { 1, 2 }, dialog.ChoicePlane_L.GetComponent<ChoicePlane>().FavorListPlane.Select(s => s.Idx));
        // With a second ship available, the right choice is shown and the left one moves to x
        // -120, offering the current ship for 200.
        Game.OnPlayerDied();
        Assert.True(dialog.ChoicePlane_R.activeSelf);
        Assert.Equal(-120f, dialog.ChoicePlane_L.transform.localPosition.x);
        Assert.Equal("200", dialog.ChoicePlane_L.transform.Find("Price").GetComponent<UILabel>().text);
        Assert.Equal("ICON_SAVER1", dialog.ChoicePlane_L.transform.Find("Ship").GetComponent<UISprite>().spriteName);

        // 100 crystals are short of the 200 price, so the left choice goes to the store, which
        // fails after a frame without a continue.
        Global.PlayerInfo.Crystal = 100;
        dialog.ContinueTurningPoint_L();
        Assert.Equal("Product_AirHunter_2", LokiNet.PurchaseRequests.Single());
        Engine.Frame();
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Assert.Empty(events);

        // With 250 crystals the price is paid directly, leaving 50. The index goes from 2 to 1,
        // the HP bar refills, the panel closes, and RELAYGAME_YUANJI reports the 200 crystals.
        Global.PlayerInfo.Crystal = 250;
        Game.CurrentMainShipIdx = 2;
        dialog.ContinueTurningPoint_L();
        Assert.Equal(50, Global.PlayerInfo.Crystal);
        Assert.Equal(1, Game.CurrentMainShipIdx);
        Assert.Equal(new[] { "continue" }, events);
        Engine.Frame();
        Assert.Equal(1f, GameObject.Find("UIRoot/MainUICamera/HUD/Player_Hp/Fg").GetComponent<UIFilledSprite>().fillAmount);
        Assert.False(dialog.AllNewChild.activeSelf);
        Assert.Contains("\"crystal\":200", GameServer.Requests.Single(r => r.Api == "RELAYGAME_YUANJI").Body);
        Assert.True(ship == null);
        GameObject revived = OnlyPlayer();

        dialog.ContinueTurningPoint_L();
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "Product_AirHunter_2");
        Assert.True(revived == null);
        Assert.Contains(OnlyPlayer().GetComponents<BuffInfo>(), b => b.type == BuffInfo.Buff_Type.Magnetic);
    }

    [Fact]
    public void ReviveDialogSwitchesToTheNextFavouriteOnPurchase()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { 1, 2, -1 });
        Game.OnPlayerDied();
        Assert.True(dialog.ChoicePlane_R.activeSelf);
        // The right choice buys the next favourite through the store. Success switches to index 2
        // and a Saver2 ship and sends RELAYGAME_NEXTPLANE. A repeated success message sends no
        // second request.
        dialog.ContinueTurningPoint_R();
        Assert.Equal("Product_AirHunter_3", LokiNet.PurchaseRequests.Single());
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "Product_AirHunter_3");
        Assert.Equal(2, Game.CurrentMainShipIdx);
        Assert.Equal(new[] { "continue" }, events);
        Assert.Equal(MAIN_PLANE_TYPE.Saver2, OnlyPlayer().GetComponent<PlayerBehavior>().planeType);
        Assert.Equal("Purchase complete.", box.MessageLabel.text);
        Assert.Contains(GameServer.Requests, r => r.Api == "RELAYGAME_NEXTPLANE");
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "Product_AirHunter_3");
        Assert.Single(GameServer.Requests, r => r.Api == "RELAYGAME_NEXTPLANE");
    }

    [Fact]
    public void FailedNextShipPurchaseLeavesNoHandlerForTheNextRun()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { 1, 2, -1 });
        dialog.ContinueTurningPoint_R();
        Engine.Frame();
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Click(box.ButtonOK);
        // After the failed purchase, the first dialog is destroyed. The new dialog's success must
        // then give exactly one continue and one RELAYGAME_NEXTPLANE, so nothing from the failed
        // try reacts.
        Object.Destroy(dialog.gameObject);
        NewContinueGameDialog next = MakeReviveDialog(new[] { 1, 2, -1 });
        next.ContinueTurningPoint_R();
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "Product_AirHunter_3");
        Assert.Equal(new[] { "continue" }, events);
        Assert.Single(GameServer.Requests, r => r.Api == "RELAYGAME_NEXTPLANE");
    }

    [Fact]
    public void RightReviveWithOneShipPaysInCores()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { -1, -1, -1 });
        Game.OnPlayerDied();
        // With one ship, the right choice costs 200 cores and no crystals. 150 cores are not
        // enough and send nothing, while 250 leave 50.
        Global.PlayerInfo.Core = 150;
        Global.PlayerInfo.Crystal = 300;
        dialog.ContinueTurningPoint_R();
        Assert.Empty(GameServer.Requests);
        Global.PlayerInfo.Core = 250;
        dialog.ContinueTurningPoint_R();
        Assert.Equal(50, Global.PlayerInfo.Core);
        Assert.Equal(300, Global.PlayerInfo.Crystal);
        Assert.Equal(new[] { "continue" }, events);
    }

    [Fact]
    public void ReviveFinishFailureGoesToTheLobbyWithoutALoadingView()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { -1, -1, -1 });
        Object.DestroyImmediate(GameObject.Find("UILoadingView"));
        GameServer.FailNext("FINISH_WARP", 5);
        dialog.RequestHellModeFinish();
        Click(box.ButtonNO);
        Engine.Frame();
        Assert.Equal("RenewalLobbyScene", Application.loadedLevelName);
    }

    [Fact]
    public void ReviveDialogWithOneShipOffersOnlyTheLeftAndFinishesLocally()
    {
        NewContinueGameDialog dialog = MakeReviveDialog(new[] { -1, -1, -1 });
        Game.OnPlayerDied();
        // With only one ship, the right choice stays hidden and the left one sits centred at x 0.
        Assert.False(dialog.ChoicePlane_R.activeSelf);
        Assert.Equal(0f, dialog.ChoicePlane_L.transform.localPosition.x);

        // This dialog ends the run without the server. After 2.6 s the ship is gone and GAME OVER
        // shows, with no request and no REQ_FINISH wait.
        dialog.OnRequestResult();
        Assert.Equal(new[] { "gameover" }, events);
        Assert.Equal(35f, Game.fLastHP);
        Run(2.6f, 0.1f);
        Assert.True(ship == null);
        Assert.Empty(GameServer.Requests);
        Assert.Equal("GAME OVER", result.TitleLabel.text);
        Assert.False(WaitNetworkMgr.Get.IsUse("REQ_FINISH"));
    }

    [Fact]
    public void ChoicePlaneSortsFavouritesLast()
    {
        ChoicePlane choice = Make("Choice").AddComponent<ChoicePlane>();
        var a = new MainShipInfo { Id = 5, FavorCount = -1 };
        var b = new MainShipInfo { Id = 2, FavorCount = 1 };
        var c = new MainShipInfo { Id = 9, FavorCount = 0 };
        var d = new MainShipInfo { Id = 1, FavorCount = -1 };
        var list = new List<MainShipInfo> { a, b, c, d };
        // Init keeps its own list. RemoveIndex drops a, the first entry, from FavorListPlane,
        // while the caller's list keeps all four entries.
        choice.Init(list);
        choice.RemoveIndex();
        Assert.Equal(new[] { b, c, d }, choice.FavorListPlane);
        Assert.Equal(4, list.Count);

        // SortByItem puts entries with FavorCount -1 last, here d (Id 1) before a (Id 5). The rest
        // follow rising FavorCount, c (0) before b (1), and two counts of 2 compare as 0 whatever
        // their Ids.
        list.Sort(ChoicePlane.SortByItem);
        Assert.Equal(new[] { c, b, d, a }, list);
        Assert.Equal(0, ChoicePlane.SortByItem(new MainShipInfo { Id = 1, FavorCount = 2 }, new MainShipInfo { Id = 7, FavorCount = 2 }));
        Assert.Equal(ChoicePlane.SortByItem(a, d), NewContinueGameDialog.SortByItem(a, d));
    }

    [Fact]
    public void GameOverRecordsThePlaneAndTheButtonHidesWhenAllAreUsed()
    {
        GameObject panel = Make("GameOverPanel");
        GameOverDialog over = Build<GameOverDialog>(Make("GameOver"), g => g.targetPanel = panel.AddComponent<UIPanel>());
        ContinueGameDialog dialog = MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        GameObject resultGo = Make("Result");
        ShowContinueDialog button = Build<ShowContinueDialog>(Make("ContinueButton", resultGo), b => b.targetDialog = dialog);
        Engine.Frame();
        Assert.False(panel.activeSelf);

        // OnShowDialog shows the game-over panel and adds Saver1 to UsedMainShip. Once Saver2 is
        // also used, the continue button hides itself.
        over.SendMessage("OnShowDialog");
        Assert.True(panel.activeSelf);
        Assert.Equal(new[] { MAIN_PLANE_TYPE.Saver1 }, Game.UsedMainShip);
        Engine.Frame();
        Assert.True(button.gameObject.activeSelf);

        Game.ContinueChance = 1;
        Click(button);
        Assert.False(resultGo.activeSelf);
        Run(1.6f, 0.1f);
        Assert.True(dialog.gameObject.activeSelf);

        resultGo.SetActive(true);
        Game.UsedMainShip.Add(MAIN_PLANE_TYPE.Saver2);
        Engine.Frame();
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void HellClearShowsPanelsThenFinishesTheRun()
    {
        SetupDataInfo.Get.ModeLevel = (int)MODE_LEVEL_TYPE.HELL;
        Global.PlayerInfo.HellModeMaxLevel = 4;
        Global.PlayerInfo.HellModeCurrentLevel = 4;
        MakeContinueDialog(MAIN_PLANE_TYPE.Saver1);
        bool? itemsOn = null;
        // itemsOn stays null unless UseActiveItem is called. xUnit's Assert.False on a bool? fails
        // on null, so the check below proves a call with false.
        Game.UseActiveItem = on => itemsOn = on;
        GameObject handlerGo = Make("AllClear");
        GameObject clearGo = Make("HellClear", handlerGo);
        HellStageClear clear = clearGo.AddComponent<HellStageClear>();
        clear.ClearLevelLabel = Child<UILabel>(clearGo, "Level");
        clearGo.SetActive(false);
        GameObject nextGo = Make("HellNext", handlerGo);
        HellNextStagePanel next = nextGo.AddComponent<HellNextStagePanel>();
        next.ClearInfoCount = Child<UILabel>(nextGo, "Count");
        nextGo.SetActive(false);
        var effects = Enumerable.Range(0, 12).Select(i => Make("Effect" + i)).ToArray();
        foreach (GameObject e in effects) e.SetActive(false);
        AllClearHandler handler = Build<AllClearHandler>(handlerGo, h =>
        {
            h.HellModeClear = clearGo;
            h.HellModeNextLevel = nextGo;
            h.Effect = effects;
        });

        handler.CheckClearForMode();
        Assert.True(Game.IsHellModeLevelUpdate);
        Assert.True(Global.PlayerInfo.IsHellModeNewLevel);
        Assert.False(itemsOn);
        // The clear panel appears between 1.9 and 2.1 s, showing level 4 with effects 8 and 9 on.
        Run(1.9f, 0.1f);
        Assert.False(clearGo.activeSelf);
        Run(0.2f, 0.1f);
        Assert.True(clearGo.activeSelf);
        Assert.Equal("4", clear.ClearLevelLabel.text);
        Assert.True(effects[8].activeSelf && effects[9].activeSelf);

        // By 8.1 s, the next-level panel has replaced the clear panel and effect 10 is off, still
        // with no request. By 11.1 s, one FINISH_WARP has ended the run and that panel has closed.
        Run(6f, 0.1f);
        Assert.True(nextGo.activeSelf);
        Assert.False(clearGo.activeSelf);
        Assert.False(effects[10].activeSelf);
        Assert.Empty(GameServer.Requests);
        Run(3f, 0.1f);
        Assert.Equal("FINISH_WARP", GameServer.Requests.Single().Api);
        Assert.False(nextGo.activeSelf);
    }

    [Fact]
    public void HellClearOfAnEarlierLevelShowsTheTakenParts()
    {
        SetupDataInfo.Get.ModeLevel = (int)MODE_LEVEL_TYPE.HELL;
        // Level 2 below a maximum of 6 counts as a stage clear but not a new level. The two taken
        // parts, both 5001, show as a count of 2 on the result panel by 5.1 s.
        Global.PlayerInfo.HellModeMaxLevel = 6;
        Global.PlayerInfo.HellModeCurrentLevel = 2;
        Game.GetTakePartsList().AddRange(new[] { 5001, 5001 });
        GameObject handlerGo = Make("AllClear");
        GameObject clearGo = Make("HellClear", handlerGo);
        clearGo.AddComponent<HellStageClear>();
        AllClearHandler handler = Build<AllClearHandler>(handlerGo, h =>
        {
            h.HellModeClear = clearGo;
            h.Effect = Enumerable.Range(0, 12).Select(i => Make("Effect" + i)).ToArray();
        });
        handler.CheckClearForMode();
        Assert.True(Global.PlayerInfo.IsHellStageClear);
        Assert.False(Global.PlayerInfo.IsHellModeNewLevel);
        Run(5.1f, 0.1f);
        Assert.True(result.PartsPanel.activeSelf);
        Assert.Equal("2", result.PartsCountLabel.text);
        Assert.False(clearGo.activeSelf);
    }
}

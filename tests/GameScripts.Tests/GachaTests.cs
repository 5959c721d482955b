/*
 * Drives the capsule draw screens end to end. A run button sends a draw request to GameServer,
 * whose Requests list the asserts inspect. The cube screen spins its dice sprite and lights
 * progress bars, and then the result panel reveals one row per prize and applies its reward to the
 * global PlayerInfo. Redraws spend crystals or fall back to an SDK purchase, whose success arrives
 * as an OnPurchaseSuccess message. Scratch cards add up their money and sell the total through a
 * purchase. Each fact starts from the wait prefab and message box set up in the constructor, and
 * the cube tests build the whole screen through MakeCubeScreen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GachaTests : SceneTest
{
    /// <summary>
    /// Message box whose label the purchase tests read for the success and failure texts.
    /// </summary>
    readonly CommonMessageBox box;

    /// <summary>
    /// xUnit creates a new instance for each fact, so every test gets its own wait prefab
    /// registration and message box.
    /// </summary>
    public GachaTests()
    {
        RegisterWaitPrefab();
        box = MakeMessageBox();
    }

    static PlayerInfo Player { get { return Global.PlayerInfo; } }

    /// <summary>
    /// The cube object stays inactive while the fields are wired. Because Unity defers Awake on an
    /// inactive object, the screen sees every reference once it is enabled; after that, one 0.05 s
    /// frame runs. Play time and progress time are 2 s with a 1 s delay.
    /// </summary>
    GachaResultBefor MakeCubeScreen()
    {
        GameObject cube = Make("Cube");
        cube.SetActive(false);
        GachaResultBefor screen = cube.AddComponent<GachaResultBefor>();
        screen.ObjEffect = Child<ParticleSystem>(cube, "Effect").gameObject;
        screen.ObjLabel = Child<UILabel>(cube, "Percent").gameObject;
        screen.ObjCubeSelect = Make("CubeSelect", cube);
        screen.ObjBackButton = MakeButton("BackButton", cube).gameObject;
        screen.ObjReStartButton = MakeButton("RestartButton", cube).gameObject;
        Child<UILabel>(screen.ObjReStartButton, "Label");
        screen.m_CubeDice = Child<UISprite>(cube, "Dice");
        screen.m_TitleLabel = Child<UILabel>(cube, "Title");
        // Four progress bars, each with a Lit child whose active state is what counts as lit.
        screen.ProgressBarList = Enumerable.Range(0, 4).Select(i =>
        {
            Cube_Progress bar = Child<Cube_Progress>(cube, "Bar" + i);
            bar.LitSprite = Make("Lit", bar.gameObject);
            return bar.gameObject;
        }).ToArray();
        screen.m_fPlayTime = 2f;
        screen.m_fProgressTime = 2f;
        screen.m_fDelay = 1f;

        GameObject resultGo = Make("Result", cube);
        Gacharesult result = resultGo.AddComponent<Gacharesult>();
        result.m_ObjPanel = Make("Panel", resultGo);
        // The 300 by 200 clip range and the 81-unit rows in a single column set the scroll offsets
        // checked in the reveal test.
        result.m_ObjPanel.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 300, 200);
        result.m_ObjPanel.AddComponent<UIDraggablePanel>();
        result.m_ObjGrid = Make("Grid", result.m_ObjPanel);
        UIGrid grid = result.m_ObjGrid.AddComponent<UIGrid>();
        grid.cellHeight = 81f;
        grid.maxPerLine = 1;
        result.m_ObjButton = MakeButton("Confirm", resultGo).gameObject;
        Child<UILabel>(result.m_ObjButton, "Label");
        // The row icon starts on the first atlas, and the reveal test expects a prize to switch it
        // to LOBBY_00. The row effect lasts 0.5 s.
        result.atlaslist = new[] { MakeAtlas("COMMON_00"), MakeAtlas("LOBBY_00") };
        result.m_ObjItem = MakePrefab("Row", row =>
        {
            GachaItem item = row.AddComponent<GachaItem>();
            item.ItemInfo_Label = Child<UILabel>(row, "Info");
            item.ItemInfo2_Label = Child<UILabel>(row, "Info2");
            item.ItemIcon_Sprite = Child<UISprite>(row, "Icon");
            item.ItemIcon_Sprite.atlas = result.atlaslist[0];
            item.Item_Effect = Child<ParticleSystem>(row, "Effect");
            item.Item_Effect.startLifetime = item.Item_Effect.duration = 0.5f;
        });
        screen.ObjResult = resultGo;
        cube.SetActive(true);
        Engine.Frame(0.05f);
        return screen;
    }

    /// <summary>
    /// Creates a separate run object that points at the screen. Its type and count appear as
    /// capsuletype and consecutive in the draw request.
    /// </summary>
    GachaRun MakeRunButton(GachaResultBefor screen, int type, int count)
    {
        GachaRun run = Make("Run" + count).AddComponent<GachaRun>();
        run.ObjGachaResult = screen.gameObject;
        run.m_iGachaType = type;
        run.m_iGachaCount = count;
        return run;
    }

    /// <summary>Runs frames and collects the cube sprites they show.</summary>
    static HashSet<string> Spin(GachaResultBefor screen, int frames, float dt)
    {
        // A set, so a frame shown many times counts once and Count gives the number of distinct
        // frames seen.
        var spins = new HashSet<string>();
        for (int i = 0; i < frames; i++) { Engine.Frame(dt); spins.Add(screen.m_CubeDice.spriteName); }
        return spins;
    }

    [Fact]
    public void DrawSpinsTheCubeAndOpensTheResultOnce()
    {
        GachaResultBefor screen = MakeCubeScreen();
        // The screen starts hidden. Clicking prices the draw at 150 for type 2 with one capsule,
        // activates the screen, hides the cube selector and sends exactly one crystal-paid GACHA
        // request.
        screen.gameObject.SetActive(false);
        GachaRun one = MakeRunButton(screen, 2, 1);
        Click(one);
        Assert.Equal(150, one.m_iPrice);
        Assert.Equal(150, screen.m_iPrice);
        Assert.True(screen.gameObject.activeSelf);
        Assert.False(screen.ObjCubeSelect.activeSelf);
        Assert.Equal("Cube Draw", screen.m_TitleLabel.text);
        string draw = GameServer.Requests.Single(r => r.Api == "GACHA").Body;
        Assert.Contains("\"capsuletype\":2,\"consecutive\":1,\"continuecapsule\":false", draw);
        Assert.Contains("\"IsCrystal\":true", draw);

        // Twenty 0.05 s frames cover one second. In that time the dice shows frames 01 through 14,
        // progress reads 50%, and three of the four bars are lit. At two seconds progress reaches
        // 100% and the dice keeps spinning. The result opens only after the further delay, and
        // then the dice holds one frame.
        HashSet<string> spins = Spin(screen, 20, 0.05f);
        Assert.Contains("CUBE_SPIN_01", spins);
        Assert.Contains("CUBE_SPIN_14", spins);
        Assert.Equal("50%", screen.ObjLabel.GetComponent<UILabel>().text);
        Assert.Equal(3, screen.ProgressBarList.Count(b => b.GetComponent<Cube_Progress>().LitSprite.activeSelf));
        Run(1f, 0.05f);
        Assert.Equal("100%", screen.ObjLabel.GetComponent<UILabel>().text);
        Assert.True(Spin(screen, 30, 1f / 60f).Count > 3);
        Assert.False(screen.ObjResult.activeSelf);
        Run(0.55f, 1f / 60f);
        Assert.True(screen.ObjResult.activeSelf);
        Assert.Equal("One capsule drawn!", screen.ObjLabel.GetComponent<UILabel>().text);
        string frame = screen.m_CubeDice.spriteName;
        Run(0.5f, 0.05f);
        Assert.Equal(frame, screen.m_CubeDice.spriteName);

        // After closing, a ten-capsule draw of type 1 costs 700 and ends on the ten-capsule text.
        screen.GachaResultBeforClose();
        Click(MakeRunButton(screen, 1, 10));
        Assert.Equal(700, screen.m_iPrice);
        Run(3.2f, 0.05f);
        Assert.Equal("Ten capsules drawn!", screen.ObjLabel.GetComponent<UILabel>().text);
    }

    [Fact]
    public void RedrawPaysWithCrystalsOrTheSdk()
    {
        GachaResultBefor screen = MakeCubeScreen();
        // With 250 crystals, two RestartGacha messages in a row still add only one request, and
        // that request is a crystal-paid continuation.
        Click(MakeRunButton(screen, 1, 1));
        Engine.Frame(0.05f);
        Player.Crystal = 250;
        screen.SendMessage("RestartGacha", screen.ObjReStartButton);
        screen.SendMessage("RestartGacha", screen.ObjReStartButton);
        Assert.Equal(2, GameServer.Requests.Count);
        GameServer.Request redraw = GameServer.Requests.Last();
        Assert.Contains("\"IsCrystal\":true", redraw.Body);
        Assert.Contains("\"continuecapsule\":true", redraw.Body);
        Run(1.1f, 0.05f);

        // With 100 crystals the redraw asks the SDK to buy GachaCube100 instead. With no success
        // message, the next frame shows the failure text. After OK, a new attempt followed by
        // OnPurchaseSuccess sends a continuation that is not crystal-paid and shows the completion
        // text.
        Player.Crystal = 100;
        screen.SendMessage("RestartGacha", screen.ObjReStartButton);
        Assert.Equal("GachaCube100", LokiNet.PurchaseRequests.Single());
        Engine.Frame(0.05f);
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Click(box.ButtonOK);
        Run(1.1f, 0.05f);
        screen.SendMessage("RestartGacha", screen.ObjReStartButton);
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "GachaCube100");
        Assert.Contains("\"IsCrystal\":false", GameServer.Requests.Last().Body);
        Assert.Equal(3, GameServer.Requests.Count);
        Assert.Equal("Purchase complete.", box.MessageLabel.text);

        // Closing hides the screen and resets the redraw counter to 0.
        screen.GachaResultBeforClose();
        Assert.False(screen.gameObject.activeSelf);
        Assert.Equal(0, screen.m_iGachaRestartCount);
    }

    [Fact]
    public void RevealAddsOneRowPerEffectAndAppliesRewards()
    {
        GameObject bottom = Make("Bottom");
        bottom.tag = "UI_CommonBottomMenu";
        CommonBottomMenu menu = bottom.AddComponent<CommonBottomMenu>();
        menu.StarLabel = Child<UILabel>(bottom, "Stars");
        // Four prize rows are queued for the server to return. The reveal should add one grid row
        // for each of them.
        GameServer.GachaPrizes.AddRange(new[] { new[] { 1, 10, 2 }, new[] { 1, 1, 5 }, new[] { 2, 5001, 1 }, new[] { 3, 0, 1 } });
        GachaResultBefor screen = MakeCubeScreen();
        Click(MakeRunButton(screen, 1, 4));
        Run(3.05f, 0.05f);
        Gacharesult result = screen.m_GachaResult;
        Transform grid = result.m_ObjGrid.transform;
        Assert.True(screen.ObjResult.activeSelf);
        // The first row appears one frame after the result opens and applies its reward
        // immediately. The confirm button stays disabled until every row is shown.
        Engine.Frame(0.05f);
        Assert.Equal(1, grid.childCount);
        Assert.Equal(2, Player.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.MagneticRange));
        Assert.Equal("Magnet", grid.GetChild(0).Find("Info2").GetComponent<UILabel>().text);
        Assert.Equal("LOBBY_00", grid.GetChild(0).Find("Icon").GetComponent<UISprite>().atlas.name);
        Assert.False(result.m_ObjButton.GetComponent<UIButton>().isEnabled);

        // Each further 0.55 s adds a row and applies its reward; the star label is reached through
        // the bottom menu's UI_CommonBottomMenu tag. Rows are 81 units tall, so two rows (162) fit
        // inside the 200-unit clip. Three rows make 243, which pushes the panel up by 43, and four
        // make 324, which gives 124.
        Run(0.55f, 0.05f);
        Assert.Equal(2, grid.childCount);
        Assert.Equal(5, Player.GameTicket.Quantity);
        Assert.Equal("5", menu.StarLabel.text);
        Assert.Equal(0f, result.m_ObjPanel.transform.localPosition.y);
        Run(0.55f, 0.05f);
        Assert.Equal(5001, Player.Inventory.PartsList.Single().Id);
        Assert.Equal(43f, result.m_ObjPanel.transform.localPosition.y, 2);
        Run(0.55f, 0.05f);
        Assert.Equal(4, grid.childCount);
        Assert.Equal(124f, result.m_ObjPanel.transform.localPosition.y, 2);
        Run(0.55f, 0.05f);
        Assert.True(result.m_ObjButton.GetComponent<UIButton>().isEnabled);

        // Completing the result clears the grid, restores the panel's position and its clip height
        // of 200, and hides the cube screen.
        result.SendMessage("GachaResultComplete");
        Engine.Frame(0.05f);
        Assert.Equal(0, grid.childCount);
        Assert.Equal(0f, result.m_ObjPanel.transform.localPosition.y);
        Assert.Equal(200f, result.m_ObjPanel.GetComponent<UIPanel>().clipRange.w);
        Assert.False(screen.gameObject.activeSelf);
    }

    [Fact]
    public void ScratchCardsAddUpAndSellTheirTotal()
    {
        // Five cards each get a sprite animation over card_0 to card_2 plus money widgets. These
        // go into private fields before the controller is activated.
        UIAtlas atlas = MakeAtlas("Cards", "card_0", "card_1", "card_2");
        GameObject ctrlGo = Make("Cards");
        ctrlGo.SetActive(false);
        GachaCardCtrl ctrl = ctrlGo.AddComponent<GachaCardCtrl>();
        ctrl.lableText = Child<UILabel>(ctrlGo, "Total");
        var cards = new List<CardItem>();
        for (int i = 0; i < 5; i++)
        {
            CardItem card = Child<CardItem>(ctrlGo, "Card" + i);
            UISprite sprite = card.gameObject.AddComponent<UISprite>();
            sprite.atlas = atlas;
            UISpriteAnimation anim = card.gameObject.AddComponent<UISpriteAnimation>();
            anim.namePrefix = "card_";
            SetField(card, "m_cardSpriteAnim", anim);
            SetField(card, "m_MoneyNumber", Child<UILabel>(card.gameObject, "Money"));
            SetField(card, "m_MoneySprite", Child<UISprite>(card.gameObject, "Coin"));
            cards.Add(card);
        }
        SetField(ctrl, "m_listCardItem", cards);
        SetField(ctrl, "m_button", Make("BuyAll", ctrlGo));
        SetField(ctrl, "m_exitbutton", Make("Exit", ctrlGo));
        ctrlGo.SetActive(true);
        Engine.Frame();

        // Two cards are opened together, but only the first is open 0.2 s later. Its money lies
        // between 50 and 2667 and is written to its label. After a further 1.5 s every card is
        // open, and each later card falls in one of three value bands.
        cards[0].BtnOpenCard();
        cards[1].BtnOpenCard();
        Run(0.2f, 0.05f);
        Assert.True(cards[0].isOpenThisCard);
        Assert.False(cards[1].isOpenThisCard);
        Assert.InRange(cards[0].moneyCount, 50, 2667);
        Assert.Equal(cards[0].moneyCount.ToString(), ((UILabel)Field(cards[0], "m_MoneyNumber")).text);
        Run(1.5f, 0.05f);
        Assert.All(cards, c => Assert.True(c.isOpenThisCard));
        Assert.All(cards.Skip(1), c => Assert.True(c.moneyCount <= 2667 || c.moneyCount >= 50000 && c.moneyCount <= 69541 || c.moneyCount >= 100000 && c.moneyCount <= 139998));
        // The controller's payGetMoney equals the sum of the card values and appears in its label.
        int total = cards.Sum(c => c.moneyCount);
        Assert.Equal(total, ctrl.payGetMoney);
        Assert.Contains(total.ToString(), ctrl.lableText.text);

        // BtnShowAll requests an SDK purchase. On success, the total is added to Core once and the
        // controller closes, and a later frame does not add it again.
        ctrl.SendMessage("BtnShowAll");
        Assert.Equal("SKILL_CLEARJAM", LokiNet.PurchaseRequests.Single());
        LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", "SKILL_CLEARJAM");
        Assert.Equal(total, Player.Core);
        Assert.False(ctrlGo.activeSelf);
        Engine.Frame();
        Assert.Equal(total, Player.Core);
    }

    [Fact]
    public void ScratchCardPurchaseFailureCloses()
    {
        GameObject ctrlGo = Make("Cards");
        ctrlGo.SetActive(false);
        GachaCardCtrl ctrl = ctrlGo.AddComponent<GachaCardCtrl>();
        ctrl.lableText = Child<UILabel>(ctrlGo, "Total");
        SetField(ctrl, "m_listCardItem", new List<CardItem>());
        SetField(ctrl, "m_button", Make("BuyAll", ctrlGo));
        SetField(ctrl, "m_exitbutton", Make("Exit", ctrlGo));
        ctrlGo.SetActive(true);
        Engine.Frame();
        // Without a success message the purchase fails on the next frame: the failure text shows,
        // the controller closes, and Core stays at 0.
        ctrl.SendMessage("BtnShowAll");
        Engine.Frame();
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Assert.False(ctrlGo.activeSelf);
        Assert.Equal(0, Player.Core);
    }
}

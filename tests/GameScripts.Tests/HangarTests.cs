/*
 * Drives the hangar screens in a built scene and checks what they show and send. The constructor
 * builds a UI root holding a shared message box and a HangarUIManager with main list, sub list and
 * upgrade panel, then gives the player main ship 1 and sub ship 1 (level id 101). Each test builds
 * the extra panels or buttons it needs, sets player or panel state, and asserts on labels, sprite
 * names, stored sortie data and GameServer.Requests. Engine.Frame, Run and Click advance or poke
 * the scene, so the order of steps inside a test matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HangarTests : SceneTest
{
    /// <summary>
    /// Shared message box; tests read its label for prompts and click its OK button to confirm.
    /// </summary>
    readonly CommonMessageBox box;
    readonly GameObject uiRoot;
    readonly HangarUIManager hangar;

    public HangarTests()
    {
        uiRoot = Make("UIRoot");
        box = MakeMessageBox();
        box.transform.parent = uiRoot.transform;
        GameObject hangarGo = Make("Hangar", uiRoot);
        // The hangar's list and panel objects are assigned inside Build, so they are set before
        // the manager's later tests use them.
        hangar = Build<HangarUIManager>(hangarGo, h =>
        {
            h.MainPlaneList = Make("MainList", hangarGo);
            h.SubPlaneList = Make("SubList", hangarGo);
            h.UpgradePanel = Make("Upgrade", hangarGo);
            h.UpgradePanel.AddComponent<PartsUpgradePanel>();
        });
        // Baseline inventory used by every test: main ship 1 and sub ship 1 at level id 101.
        AddMainShip(1, 1);
        AddSubShip(1, 1, 101);
    }

    static PlayerInfo Player { get { return Global.PlayerInfo; } }

    /// <summary>
    /// Builds a sortie panel with a scroll view whose grid has 100-unit cells and centres on a
    /// child, a plane item prefab and three order slots, each with an icon and an arrow. The slot
    /// icons are handed back through the out parameter so tests can check which slots are shown.
    /// </summary>
    FavorPanel MakeFavorPanel(out GameObject[] slotIcons)
    {
        GameObject favorGo = Make("Favor", uiRoot);
        favorGo.AddComponent<UIPanel>();
        GameObject view = Make("View", favorGo);
        view.AddComponent<UIPanel>();
        // The spring panel starts disabled.
        view.AddComponent<SpringPanel>().enabled = false;
        UIDraggablePanel drag = view.AddComponent<UIDraggablePanel>();
        GameObject grid = Make("Grid", view);
        grid.AddComponent<UIGrid>().cellWidth = 100f;
        grid.AddComponent<UICenterOnChild>();
        GameObject item = MakePrefab("PlaneItem", p =>
        {
            p.AddComponent<FavorItemInfo>().Sprite_Icon = Child<UISprite>(p, "Icon");
            p.AddComponent<UICheckbox>();
            p.AddComponent<UIButtonMessage>();
        });
        var icons = new GameObject[3];
        var arrows = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            icons[i] = Child<UISprite>(favorGo, "Slot" + i).gameObject;
            arrows[i] = Make("Arrow" + i, favorGo);
        }
        slotIcons = icons;
        return Build<FavorPanel>(favorGo, f =>
        {
            f.RootGrid = grid;
            f.ItemPref_MainPlane = item;
            f.DraggablePanel = drag;
            f.OrderItemTexture = icons;
            f.OrderItemArrow = arrows;
            f.TitleLabel = Child<UILabel>(favorGo, "Title");
            f.PlaneNameLabel = Child<UILabel>(favorGo, "Name");
            f.PlaneLevelLabel = Child<UILabel>(favorGo, "Capacity");
        });
    }

    [Fact]
    public void SortieSlotsFollowTheChoices()
    {
        // Ship 3 is locked and is given FavorCount 2 before the panel opens, so the test can check
        // that the count is reset.
        AddMainShip(2, 2);
        AddMainShip(3, 10).IsLocked = true;
        AddMainShip(4, 1);
        AddMainShip(5, 2);
        Player.Inventory.FindMainShip(3).FavorCount = 2;
        // Puts ship 2 in order slot 0, saves, then replaces the manager, so the panel has to read
        // the order back from saved data.
        Global.FavorDataMng.SetFavor(0, 2);
        Global.FavorDataMng.SaveData();
        Global.FavorDataMng = new FavorDataMng();
        HomePageUIManager home = Make("HomePage").AddComponent<HomePageUIManager>();
        home.Sprite_UserIcon = Child<UISprite>(home.gameObject, "Icon");
        FavorPanel favor = MakeFavorPanel(out GameObject[] slots);
        GameObject tab = Make("FavorTab");
        tab.AddComponent<UICheckbox>();
        tab.AddComponent<Event_OpenFavorPanel>().FavorPanel = favor.gameObject;

        // After one frame the panel is hidden and the current main ship is taken from the saved
        // order. Ship 2 is in slot 0, so its FavorCount equals that slot index, 0, and the home
        // icon matches it.
        Engine.Frame();
        Assert.False(favor.gameObject.activeSelf);
        Assert.Equal(2, Player.GameInfo.CurrentMainShipIdx);
        Assert.Equal(0, Player.Inventory.FindMainShip(2).FavorCount);
        Assert.Equal("ICON_SAVER2", home.Sprite_UserIcon.spriteName);
        Assert.Equal("Sortie Order", favor.TitleLabel.text);

        Click(tab);
        Assert.True(favor.gameObject.activeSelf);
        Transform grid = favor.RootGrid.transform;
        // The locked ship 3 is left out of the grid and gets FavorCount -1. The other ships are
        // listed in index order as 1, 2, 4, 5.
        Assert.Equal(new[] { 1, 2, 4, 5 }, grid.Cast<Transform>().Select(t => t.GetComponent<FavorItemInfo>()._Index));
        Assert.Equal(-1, Player.Inventory.FindMainShip(3).FavorCount);
        // Only slot 0 holds a ship, so only its icon is active.
        Assert.True(slots[0].activeSelf);
        Assert.Equal("ICON_SAVER2", slots[0].GetComponent<UISprite>().spriteName);
        Assert.False(slots[1].activeSelf);
        Assert.Equal("Saver", favor.PlaneNameLabel.text);
        Assert.Equal("ATK 180", favor.PlaneLevelLabel.text);

        // A 90-unit drag in a grid with 100-unit cells, followed by a release, moves the centre to
        // the next item, and the name and ATK labels follow that item.
        favor.DraggablePanel.Drag(new Vector2(-90, 0));
        favor.DraggablePanel.Press(false);
        Assert.Equal("Saver II", favor.PlaneNameLabel.text);
        Assert.Equal("ATK 230", favor.PlaneLevelLabel.text);
        favor.DraggablePanel.Drag(new Vector2(-110, 0));
        favor.DraggablePanel.Press(false);
        Assert.Equal("Saver", favor.PlaneNameLabel.text);

        // Grid child 1 is ship 2, which is already in the order, so the box shows the asserted
        // message and nothing is added.
        Click(grid.GetChild(1));
        Assert.Equal("已经在队列中", box.MessageLabel.text);
        // Waits past the box's auto-close time before the next clicks.
        Run(box.AutoCloseTime + 0.1f);
        Click(grid.GetChild(0));
        Click(grid.GetChild(2));
        // Clicking ship 1 and then ship 4 fills slots 1 and 2 after ship 2. Ship 1's FavorCount
        // becomes its slot index, 1, and slot 1 shows its icon.
        Assert.Equal(new[] { 2, 1, 4 }, Global.FavorDataMng.GetDataArr());
        Assert.Equal(1, Player.Inventory.FindMainShip(1).FavorCount);
        Assert.Equal("ICON_SAVER1", slots[1].GetComponent<UISprite>().spriteName);
        // All three slots are taken, so adding ship 5 is refused with the asserted message.
        Click(grid.GetChild(3));
        Assert.Equal("出击队列已满", box.MessageLabel.text);

        GameObject orderTab = Make("Order1");
        orderTab.AddComponent<OrderPanelTab>().orderType = FavorPanel.OrderPanelType.Panel_Order01;
        // The slot-0 order tab clears that slot to -1 and hides its icon. Ship 2's FavorCount goes
        // back to -1, while slots 1 and 2 stay as they are.
        favor.SendMessage("OnBtnClick", orderTab);
        Assert.Equal(new[] { -1, 1, 4 }, Global.FavorDataMng.GetDataArr());
        Assert.False(slots[0].activeSelf);
        Assert.Equal(-1, Player.Inventory.FindMainShip(2).FavorCount);

        // Finishing hides the panel and makes ship 1 current, because it is the first filled slot,
        // and the home icon follows. The order is also saved: a new manager reads back -1, 1, 4.
        favor.SendMessage("EventHandlerSetFavorComplete", null);
        Assert.False(favor.gameObject.activeSelf);
        Assert.Equal(1, Player.GameInfo.CurrentMainShipIdx);
        Assert.Equal("ICON_SAVER1", home.Sprite_UserIcon.spriteName);
        Global.FavorDataMng = new FavorDataMng();
        Assert.Equal(new[] { -1, 1, 4 }, Global.FavorDataMng.GetDataArr());
    }

    [Fact]
    public void SortiePanelOnItsOwnGridListsTheShips()
    {
        GameObject view = Make("View", uiRoot);
        view.AddComponent<UIPanel>();
        GameObject gridGo = Make("Grid", view);
        FavorPanel favor = Build<FavorPanel>(gridGo, f =>
        {
            f.ItemPref_MainPlane = MakePrefab("PlaneItem", p => p.AddComponent<FavorItemInfo>());
            f.DraggablePanel = view.AddComponent<UIDraggablePanel>();
            f.OrderItemTexture = new[] { Make("Slot0", uiRoot) };
            f.OrderItemArrow = new[] { Make("Arrow0", uiRoot) };
        });
        Engine.Frame();
        favor._IsVisible = true;
        favor._IsVisible = true;
        Assert.Same(gridGo, favor.RootGrid);
        Assert.Equal(1, gridGo.GetComponentsInChildren<FavorItemInfo>().Single()._Index);
    }

    /// <summary>
    /// Creates a button with an Event_BuyAndUpgrade, a name label and an alpha tween. The
    /// background sprite is checked through the UIButton's tweenTarget.
    /// </summary>
    Event_BuyAndUpgrade MakeBuyButton()
    {
        UIButton button = MakeButton("Buy");
        return Build<Event_BuyAndUpgrade>(button.gameObject, b =>
        {
            b.nameLabel = Child<UILabel>(button.gameObject, "Name");
            b.BtnTweener = b.gameObject.AddComponent<AlphaTween>();
        });
    }

    [Fact]
    public void BuyAndUpgradeButtonShowsItsType()
    {
        Event_BuyAndUpgrade button = MakeBuyButton();
        UISprite background = button.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
        Assert.Equal("goumaichengse", background.spriteName);
        Assert.True(button.GetComponent<UIButton>().isEnabled);

        button._ButtonType = Event_BuyAndUpgrade.BuyAndUpgrade.eNone;
        Assert.Equal("Hangar_strongest", background.spriteName);
        Assert.False(button.GetComponent<UIButton>().isEnabled);
        Assert.True(button.nameLabel.enabled);
        Assert.Equal("No equipment", button.nameLabel.text);

        button._ButtonType = Event_BuyAndUpgrade.BuyAndUpgrade.Type_ClassUpgradeDisable;
        Assert.Equal("Strongest", button.nameLabel.text);
        button._ButtonType = Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade;
        Assert.Equal("Hangar_Fighter", background.spriteName);
        Assert.True(button.GetComponent<UIButton>().isEnabled);
        Assert.False(button.nameLabel.enabled);
        // The Type_Upgrade sprite depends on the hangar's view type. The type is set again so the
        // button redraws for the sub-plane view.
        hangar._ViewType = HangarUIManager.UI_PLANETYPE.SUBPLANE;
        button._ButtonType = Event_BuyAndUpgrade.BuyAndUpgrade.Type_Upgrade;
        Assert.Equal("Hangar_Wingman", background.spriteName);
        button._ButtonType = Event_BuyAndUpgrade.BuyAndUpgrade.Type_ShengJi;
        Assert.Equal("Hangar_Upgrade", background.spriteName);
    }

    /// <summary>
    /// Builds a sub upgrade panel that starts at x = 500 and holds one upgrade row, registers it
    /// with the hangar, and runs a frame. The object stays inactive while its fields are wired,
    /// because Unity does not run a component's Awake or OnEnable on an inactive object until it is
    /// activated.
    /// </summary>
    SubPartsUpgradePanel MakeSubPanel()
    {
        GameObject panelGo = Make("SubUpgrade", hangar.gameObject);
        panelGo.transform.localPosition = new Vector3(500, 0, 0);
        panelGo.SetActive(false);
        ClassUpgradePanel classPanel = panelGo.AddComponent<ClassUpgradePanel>();
        classPanel.ClassUpgradeRoot = Make("Class", panelGo);
        classPanel.NextSubLabel = Child<UILabel>(classPanel.ClassUpgradeRoot, "Next");
        classPanel.PriceLabel = Child<UILabel>(classPanel.ClassUpgradeRoot, "Price");
        SubPartsUpgradePanel panel = panelGo.AddComponent<SubPartsUpgradePanel>();
        panel.Label_Title = Child<UILabel>(panelGo, "Title");
        panel.ProgressBar = Child<UISlider>(panelGo, "Progress");
        panel.Label_ProgressTitle = Child<UILabel>(panelGo, "ProgressTitle");
        panel.Grid_PartsUpgrade = Make("Grid_PartsUpgrade", panelGo);
        panel.Panel_Progress = Make("PanelProgress", panelGo);
        panel.Button_ShengJiManJi = Make("ShengJiManJi", panelGo);
        panel.Button_ShengJiManJi.AddComponent<Event_ShengJiManJi>();
        panel.Panel_ShengJiManJi = Make("PanelShengJiManJi", panelGo);
        MakeRow(panel.Grid_PartsUpgrade, "UpgradePartsItem0");
        hangar.SubUpgradePanel = panelGo;
        panelGo.SetActive(true);
        Engine.Frame();
        return panel;
    }

    /// <summary>
    /// Creates an upgrade row with name, ATK, core and level labels, an icon, an upgrade button, a
    /// level panel and a progress bar.
    /// </summary>
    ListItem_Upgrade MakeRow(GameObject parent, string name)
    {
        GameObject rowGo = Make(name, parent);
        ListItem_Upgrade row = rowGo.AddComponent<ListItem_Upgrade>();
        row.Label_Name = Child<UILabel>(rowGo, "Name");
        row.Label_ATKUp = Child<UILabel>(rowGo, "ATKUp");
        row.Label_Core = Child<UILabel>(rowGo, "Core");
        row.Label_Level = Child<UILabel>(rowGo, "Level");
        row.Sprite_Icon = Child<UISprite>(rowGo, "Icon");
        row.UpgradeButtonTM = MakeButton("UpgradeButton", rowGo).transform;
        row.Panel_Level = Make("PanelLevel", rowGo);
        row.ProgressBar = Child<UISlider>(rowGo, "Progress");
        return row;
    }

    [Fact]
    public void ClassUpgradeButtonClosesBothPanels()
    {
        SubPartsUpgradePanel sub = MakeSubPanel();
        hangar.SubUpgradePanelOnOff(true);
        hangar.MainUpgradePanelOnOff(true);
        UIButton buttonBase = MakeButton("ClassUp");
        Event_ClassUpgrade button = buttonBase.gameObject.AddComponent<Event_ClassUpgrade>();
        button._Type = Event_ClassUpgrade.ButtonType.eSubUp;
        Assert.Equal("FIT_BTN_REMODEL", buttonBase.tweenTarget.GetComponent<UISprite>().spriteName);
        button._Enable = false;
        Assert.False(buttonBase.isEnabled);

        Click(button);
        Assert.False(sub._IsVisible);
        Assert.False(hangar.UpgradePanel.activeSelf);
    }

    [Fact]
    public void UpgradeRowSendsOneRequestPerPart()
    {
        ListItem_Upgrade row = MakeRow(Make("List"), "Row");
        row._Core = 12500;
        row._Name = "Main Weapon";
        row._MaxLevel = 3;
        row._Level = 2;
        // Core is shown with a thousands separator, so 12500 becomes "12,500".
        Assert.Equal("12,500", row.Label_Core.text);
        Assert.Equal("Lv. 2", row.Label_Level.text);
        Assert.True(row.Panel_Level.activeSelf);

        // Before _UpgradeParts is set, a click sends no request.
        row.SendMessage("UpgradeClick");
        Assert.Empty(GameServer.Requests);
        row._UpgradeParts = ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon;
        Player.Core = 13000;
        // A main weapon upgrade sends one UPGRADE_MAIN request with upgrade_type 0 and upgrade_id
        // 1002. It disables the button while the request is pending, and the player's weapon and
        // core are updated as asserted.
        row.SendMessage("UpgradeClick");
        GameServer.Request request = GameServer.Requests.Single();
        Assert.Equal("UPGRADE_MAIN", request.Api);
        Assert.Contains("\"upgrade_type\":0", request.Body);
        Assert.Contains("\"upgrade_id\":1002", request.Body);
        Assert.False(row.UpgradeButtonTM.GetComponent<UIButton>().isEnabled);
        Assert.Equal(1002, Player.CurrentMainShip.Weapon.Id);
        Assert.Equal(12900, Player.Core);

        // For the sub weapon the request carries the sub's next level id, and the sub moves from
        // 101 to 102.
        row._UpgradeParts = ListItem_Upgrade.UI_UPGRADE_PARTS.eSub_Weapon;
        row.SendMessage("UpgradeClick");
        Assert.Contains("\"upgrade_id\":102", GameServer.Requests.Last().Body);
        Assert.Equal(102, Player.CurrentSub.LevelId);

        // Setting _Level to _MaxLevel (3) shows the complete state: the button is disabled with
        // the complete sprite, and the core label and level panel are hidden. A further click
        // sends nothing, so the request count stays at 2.
        row._Level = 3;
        Assert.False(row.UpgradeButtonTM.GetComponent<UIButton>().isEnabled);
        Assert.Equal("FIT_BTN_UPGRADECOMPLETE", row.UpgradeButtonTM.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName);
        Assert.False(row.Label_Core.enabled);
        Assert.False(row.Panel_Level.activeSelf);
        row.SendMessage("UpgradeClick");
        Assert.Equal(2, GameServer.Requests.Count);

        // A bottom menu with a hidden core shop panel is placed under the UI root. When the player
        // cannot afford the upgrade, no request is sent, the box asks about the core shop, and OK
        // opens that panel.
        CommonBottomMenu bottom = Make("CommonBottomMenuPrefab", uiRoot).AddComponent<CommonBottomMenu>();
        bottom.CoreBuyPanel = Make("CoreShop");
        bottom.CoreBuyPanel.SetActive(false);
        row._Level = 2;
        Player.Core = 100;
        row.SendMessage("UpgradeClick");
        Assert.Equal(2, GameServer.Requests.Count);
        Assert.Equal("Not enough core. Go to the core shop?", box.MessageLabel.text);
        Click(box.ButtonOK);
        Assert.True(bottom.CoreBuyPanel.activeSelf);
    }

    [Fact]
    public void SubUpgradePanelSlidesAndFillsItsRow()
    {
        // The title is set when the panel is created. Opening the panel slides it from x = 500 to
        // 0 within 0.2 s.
        SubPartsUpgradePanel panel = MakeSubPanel();
        Assert.Equal("Wingman Upgrade", panel.Label_Title.text);
        hangar.SubUpgradePanelOnOff(true);
        Run(0.2f, 0.05f);
        Assert.Equal(0f, panel.transform.localPosition.x, 2);
        ListItem_Upgrade row = panel.transform.Find("Grid_PartsUpgrade/UpgradePartsItem0").GetComponent<ListItem_Upgrade>();
        // The single row shows the sub weapon's cost, ATK gain and name, and its bar is at 1/3.
        // The panel's bar is 60 / 80 = 0.75, which matches the ATK 60 title against a TotalATK of
        // 80.
        Assert.Equal("200", row.Label_Core.text);
        Assert.Equal("ATK +10", row.Label_ATKUp.text);
        Assert.Equal("Wingman Weapon", row.Label_Name.text);
        Assert.Equal(1f / 3f, row.ProgressBar.sliderValue, 3);
        Assert.Equal(80, panel.TotalATK);
        Assert.Equal("ATK 60", panel.Label_ProgressTitle.text);
        Assert.Equal(0.75f, panel.ProgressBar.sliderValue, 3);
        Event_ShengJiManJi button = panel.Button_ShengJiManJi.GetComponent<Event_ShengJiManJi>();
        Assert.Equal(Event_ShengJiManJi.ShengJiManJi.Type_ManJi, button._ButtonType);

        // With 500 core, the max-level button asks for confirmation. OK sends one UPGRADE_SUB_MAX
        // request, which moves the sub from 101 to 103 and leaves 300 core.
        Player.Core = 500;
        panel.OnShengJiManJi();
        Assert.Equal("Upgrade this wingman to the highest level?", box.MessageLabel.text);
        Click(box.ButtonOK);
        Assert.Equal("UPGRADE_SUB_MAX", GameServer.Requests.Single().Api);
        Assert.Equal(103, Player.CurrentSub.LevelId);
        Assert.Equal(300, Player.Core);

        // Rebuilding the row after the max upgrade shows the highest-level text and switches the
        // button type. Closing the panel slides it back to x = 500.
        panel.CreateSubItem();
        Assert.Equal("Highest level", row.Label_ATKUp.text);
        Assert.Equal(Event_ShengJiManJi.ShengJiManJi.Type_ShengJi, button._ButtonType);
        hangar.SubUpgradePanelOnOff(false);
        Run(0.2f, 0.05f);
        Assert.Equal(500f, panel.transform.localPosition.x, 2);
    }

    [Fact]
    public void PartsSlotShowsWhatIsInstalled()
    {
        // Slots are created inactive so that partsIndex is set before each slot's OnEnable
        // refreshes its sprite.
        var slots = new InstalledPartsButton[3];
        for (int i = 0; i < 3; i++)
        {
            UIButton button = MakeButton("Slot" + i);
            button.gameObject.SetActive(false);
            slots[i] = button.gameObject.AddComponent<InstalledPartsButton>();
            slots[i].partsIndex = i;
        }
        Sprite(slots[0]).spriteName = "old";
        slots[0].gameObject.SetActive(true);
        // With no parts installed, slot 0 replaces the sprite with the empty sprite at a 69 × 69
        // scale.
        Assert.Equal("PARTS_SLOT_EMPTY", Sprite(slots[0]).spriteName);
        Assert.Equal(new Vector3(69, 69, 1), Sprite(slots[0]).transform.localScale);

        Player.CurrentMainShip.installedParts.Add(new PartsAbilityInfo(9999));
        Player.CurrentMainShip.installedParts.Add(new PartsAbilityInfo(5001));
        foreach (InstalledPartsButton slot in slots) slot.gameObject.SetActive(true);
        // Slot 0 was already active, so it is turned off and on again to refresh it. Part 9999 and
        // part 5001 give the two asserted sprites, and slot 2, which has no part, shows the
        // disable sprite.
        slots[0].gameObject.SetActive(false);
        slots[0].gameObject.SetActive(true);
        Assert.Equal("PARTS_SLOT_LOWVERSION", Sprite(slots[0]).spriteName);
        Assert.Equal("PARTS_MAGNET", Sprite(slots[1]).spriteName);
        Assert.Equal("PARTS_SLOT_DISABLE", Sprite(slots[2]).spriteName);
    }

    static UISprite Sprite(InstalledPartsButton slot) { return slot.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>(); }

    [Fact]
    public void HangarTabResetsPanelsAndHomePageIsFoundOrMade()
    {
        SubPartsUpgradePanel sub = MakeSubPanel();
        hangar.SubUpgradePanelOnOff(true);
        hangar.MainUpgradePanelOnOff(true);
        hangar.SubPlaneList.SetActive(true);
        GameObject tab = Make("HangarTab");
        tab.AddComponent<HangarPanel>();
        tab.SendMessage("OnTabActive");
        Assert.False(sub._IsVisible);
        Assert.False(hangar.UpgradePanel.activeSelf);
        Assert.True(hangar.MainPlaneList.activeSelf);
        Assert.False(hangar.SubPlaneList.activeSelf);

        HomePageUIManager made = HomePageUIManager.Get;
        Assert.Equal("HomePageUIManager", made.name);
        Assert.Same(made, HomePageUIManager.Get);
        ResetSingleton(typeof(HomePageUIManager), "instance");
        Assert.Same(made, HomePageUIManager.Get);
    }
}

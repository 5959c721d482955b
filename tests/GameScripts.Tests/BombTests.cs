/*
 * Drives the bomb and special-move scripts through whole player actions. Each test builds a few
 * game objects around the component under test, then clicks, sends messages, runs simulated frames
 * and answers store requests, and checks the GameInfo stocks, the spawned effects, the time scale
 * and the message box. Every test starts from the constructor's Player-tagged ship, whose
 * PlayerBomb spawns copies of two inactive templates tagged Blast and AirStrike, so Fired tells
 * which bomb went off. Store purchases are completed through Succeed, and a purchase left
 * unanswered over a frame is expected to fail.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BombTests : SceneTest
{
    readonly GameObject ship;
    readonly PlayerBombInfo charge;
    readonly CommonMessageBox box;

    public BombTests()
    {
        RegisterWaitPrefab();
        box = MakeMessageBox();
        ship = Make("Ship");
        ship.tag = "Player";
        PlayerBomb bomb = ship.AddComponent<PlayerBomb>();
        bomb.BombExplosion = Prefab("Blast");
        bomb.AirBombing = Prefab("AirStrike");
        charge = ship.AddComponent<PlayerBombInfo>();
    }

    /// <summary>
    /// The template gets a tag equal to its name and is switched off; the counts the tests assert
    /// (1 after one shot) show that the tag search skips this inactive template, so Fired counts
    /// only spawned copies.
    /// </summary>
    static GameObject Prefab(string tag)
    {
        GameObject prefab = Make(tag);
        prefab.tag = tag;
        prefab.SetActive(false);
        return prefab;
    }

    static int Fired(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    static GameInfo Game { get { return Global.PlayerInfo.GameInfo; } }

    /// <summary>
    /// Delivers a store success for one product id to the SDK controller by message; the tests
    /// assert its effects right after this call, with no frame in between.
    /// </summary>
    static void Succeed(string product) { LokiNetSDKController.SharedInstance().SendMessage("OnPurchaseSuccess", product); }

    /// <summary>
    /// Builds the hidden purchase panel with its title and its fast and normal sections, plus the
    /// air-bomb button and the small-pause handler, each linked to the panel and linked back from
    /// it. The closing frame lets the components start, because callers read the button's stock
    /// label straight afterwards.
    /// </summary>
    GameBomPanel MakeBombPanel(out AHNormalBoom airButton, out PlayerBombEventHandler smallPause)
    {
        GameObject panelGo = Make("BombPanel");
        GameBomPanel panel = panelGo.AddComponent<GameBomPanel>();
        panel.title = Child<UISprite>(panelGo, "Title");
        panel.fastobj = Make("Fast", panelGo);
        panel.norobj = Make("Normal", panelGo);
        panelGo.SetActive(false);
        airButton = Build<AHNormalBoom>(Make("AirButton"), b =>
        {
            b.CountDown_Num = Child<UILabel>(b.gameObject, "CountDown");
            b.HasCount = Child<UILabel>(b.gameObject, "HasCount");
            b.m_pDaZhaoDisableImg = Make("Disabled", b.gameObject);
            b.bompanel = panel;
        });
        smallPause = Make("SmallPause").AddComponent<PlayerBombEventHandler>();
        smallPause.bompanel = panel;
        panel.fastbom = airButton;
        panel.norlbom = smallPause;
        Engine.Frame();
        return panel;
    }

    [Fact]
    public void AirBombButtonSpendsStockAndCountsDown()
    {
        // The stock is set before the button exists, so the 2 on its label comes from the button's
        // own start-up read of SlowChance.
        Game.SetSlowChance(2);
        MakeBombPanel(out AHNormalBoom button, out _);
        Assert.Equal("2", button.HasCount.text);
        Assert.False(button.CountDown_Num.gameObject.activeSelf);

        Click(button);
        Assert.Equal(1, Game.SlowChance);
        Assert.Equal(1, Fired("AirStrike"));
        // The cooldown shows whole seconds counting down from 10. After 0.1 s, the remaining 9.9
        // shows as 9. After 0.1 + 0.5 + 4.5 = 5.1 s, the remaining 4.9 shows as 4.
        Engine.Frame(0.1f);
        Assert.Equal("9", button.CountDown_Num.text);
        Assert.Equal("1", button.HasCount.text);
        // A click during the cooldown spends nothing, yet both clicks appear in the tracked
        // events.
        Click(button);
        Assert.Equal(1, Game.SlowChance);
        Run(0.5f, 0.1f);
        Assert.Equal(new[] { "ClickAirBomOrDaZhaoUI:AirBom", "ClickAirBomOrDaZhaoUI:AirBom" }, LokiNet.TrackedEvents);
        Run(4.5f, 0.1f);
        Assert.Equal("4", button.CountDown_Num.text);
        // After 10.2 s in all, past the 10 s cooldown, the countdown and the disabled image are
        // hidden again.
        Run(5.1f, 0.1f);
        Assert.False(button.CountDown_Num.gameObject.activeSelf);
        Assert.False(button.m_pDaZhaoDisableImg.activeSelf);

        Game.SetSlowChance(7);
        Engine.Frame();
        Assert.Equal("7", button.HasCount.text);
        // With no stock left, a click opens the purchase panel with the fast-bomb title instead of
        // firing, and it stops time by setting the scale to 0.
        Game.SetSlowChance(0);
        Click(button);
        Assert.True(button.bompanel.gameObject.activeSelf);
        Assert.Equal("img_zhongjihedang", button.bompanel.title.spriteName);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void BombPurchasePanelAsksTheSdk()
    {
        GameBomPanel panel = MakeBombPanel(out AHNormalBoom button, out PlayerBombEventHandler smallPause);
        panel.Show(LokiNet.ProductsEnum.AirHunter_FastBomb);
        Assert.True(panel.fastobj.activeSelf);
        Assert.False(panel.norobj.activeSelf);
        // Clicking the shown panel sends one store request. While that request is pending, the
        // button's click is locked, the Payment wait is marked as in use, and time stays stopped.
        Click(panel);
        Assert.True(button.m_bLockNormalBoomClick);
        Assert.True(WaitNetworkMgr.Get.IsUse("Payment"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("AirHunter_FastBomb", LokiNet.PurchaseRequests.Single());

        // No success arrives within this frame, so the purchase fails. The lock, the wait mark and
        // the pause are undone, and the failure message appears until OK is clicked.
        Engine.Frame();
        Assert.False(button.m_bLockNormalBoomClick);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(WaitNetworkMgr.Get.IsUse("Payment"));
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Click(box.ButtonOK);

        Click(panel);
        // The successful purchase leaves SlowChance at 2, closes the panel, reports completion and
        // fires one air strike at once. That shot starts the 10 s cooldown, which reads 9 after
        // 0.1 s.
        Succeed("AirHunter_FastBomb");
        Assert.Equal(2, Game.SlowChance);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("Purchase complete.", box.MessageLabel.text);
        Assert.Equal(1, Fired("AirStrike"));
        Engine.Frame(0.1f);
        Assert.Equal("9", button.CountDown_Num.text);

        // The small-pause product uses the normal section and its own title. Its purchase lock
        // sits on the small-pause handler, and a success gives BombChance 2 and sets off one
        // blast.
        panel.Show(LokiNet.ProductsEnum.AirHunter_SmallGamePause);
        Assert.Equal("img_zhongjibisha", panel.title.spriteName);
        Assert.True(panel.norobj.activeSelf);
        Click(panel);
        Assert.True(smallPause.m_bLockBuy);
        Engine.Frame();
        Assert.False(smallPause.m_bLockBuy);
        Assert.Equal(1f, Time.timeScale);
        Click(panel);
        Succeed("AirHunter_SmallGamePause");
        Assert.Equal(2, Game.BombChance);
        Assert.Equal(1, Fired("Blast"));
        Assert.False(panel.gameObject.activeSelf);

        panel.Show(LokiNet.ProductsEnum.AirHunter_FastBomb);
        panel.Exit();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void GaugesFollowTheShipsCharge()
    {
        UIFilledSprite icon = Make("Icon").AddComponent<UIFilledSprite>();
        Make("Type").AddComponent<AHSetDaZhaoType>().BombIconfilledSprite = icon;
        GameObject gaugeGo = Make("Gauge");
        gaugeGo.AddComponent<UISlider>();
        UISprite steps = Child<UISprite>(gaugeGo, "BombGauge");
        GameObject filled = Make("FilledGauge", gaugeGo);
        GameObject bombButton = Make("BombButton");
        gaugeGo.AddComponent<BoomGauge>().targetButton = bombButton;
        BoomGaugeCharge chargeGauge = Build<BoomGaugeCharge>(Make("Charge"), c =>
        {
            c.filledSlider = Child<UISlider>(c.gameObject, "Slider");
            c.completeSprite = Child<UISlicedSprite>(c.gameObject, "Complete");
        });
        chargeGauge.completeSprite.gameObject.SetActive(false);
        int fullEvents = 0;
        Game.OnBombFullCharge = () => fullEvents++;

        // 50 BP out of a full 100 gives a fill of 0.5 on both the icon and the slider. Below full,
        // the filled image and the bomb button stay hidden and no full-charge event is raised.
        charge.CurrentBP = 50f;
        Engine.Frame();
        Assert.Equal(0.5f, icon.fillAmount, 3);
        Assert.Equal(0.5f, gaugeGo.GetComponent<UISlider>().sliderValue, 3);
        Assert.Equal("INGAME_HUD_BOMB_09", steps.spriteName);
        Assert.False(filled.activeSelf);
        Assert.False(bombButton.activeSelf);
        Assert.Equal(0, fullEvents);

        // At 100 BP, two frames raise two full-charge events. Once the charge gauge's complete
        // sprite is active, a further frame raises none.
        charge.CurrentBP = 100f;
        Engine.Frame();
        Engine.Frame();
        Assert.True(filled.activeSelf);
        Assert.False(steps.gameObject.activeSelf);
        Assert.True(bombButton.activeSelf);
        Assert.Equal(2, fullEvents);
        chargeGauge.completeSprite.gameObject.SetActive(true);
        Engine.Frame();
        Assert.Equal(2, fullEvents);

        GameObject other = Make("Other");
        other.AddComponent<PlayerBombInfo>().CurrentBP = 20f;
        // ChangeBoomTimer points the charge gauge at another object's PlayerBombInfo, so its 20 BP
        // shows as 0.2 after a frame.
        chargeGauge.ChangeBoomTimer(other);
        Engine.Frame();
        Assert.Equal(0.2f, chargeGauge.filledSlider.sliderValue, 3);
    }

    [Fact]
    public void SpecialMoveUsesTheChosenMode()
    {
        GameObject bombButton = Make("BombButton");
        bombButton.SetActive(false);
        GameObject itemPanel = Make("ItemPanel");
        itemPanel.AddComponent<ItemEventHandler>();
        itemPanel.SetActive(false);
        DaZhaoMgr mgr = Build<DaZhaoMgr>(Make("DaZhao"), m => { m.BombButton = bombButton; m.ItemEventPanel = itemPanel; });
        Engine.Frame();
        // Until a type is chosen, a double click fires nothing. Choosing Boom3 shows the bomb
        // button and makes the next double click set off one blast.
        mgr.UseDazhao_ByDoubleClick();
        Assert.Equal(0, Fired("Blast"));

        mgr.SetDaZhaoButtonByPlaneBomeType(DaZhaoMgr.EM_DaZhao.Boom3);
        Assert.True(bombButton.activeSelf);
        mgr.UseDazhao_ByDoubleClick();
        Assert.Equal(1, Fired("Blast"));

        // SlowTime spends the one slow chance and halves the time scale to 0.5. After 10.1 s of
        // run time the scale is back to 1.
        Game.SetSlowChance(1);
        mgr.SetDaZhaoButtonByPlaneBomeType(DaZhaoMgr.EM_DaZhao.SlowTime);
        Assert.True(itemPanel.activeSelf);
        mgr.UseDazhao_ByDoubleClick();
        Assert.Equal(0, Game.SlowChance);
        Assert.Equal(0.5f, Time.timeScale);
        Run(10.1f, 0.1f);
        Assert.Equal(1f, Time.timeScale);

        mgr.SetDaZhaoButtonByPlaneBomeType(DaZhaoMgr.EM_DaZhao.BossStunner);
        mgr.UseDazhao_ByDoubleClick();
        // BossStunner must fire exactly one effect, and either kind passes.
        Assert.Equal(1, GameObject.FindGameObjectsWithTag("Blast").Length + GameObject.FindGameObjectsWithTag("AirStrike").Length);
    }

    [Fact]
    public void TutorialMessagesFireFreeBombs()
    {
        GameObject tutorial = Make("Tutorial");
        tutorial.AddComponent<FightTutroialHandle>();
        Engine.Frame();
        // Each message fires one bomb of its kind, and this test sets no stock.
        tutorial.SendMessage("OnFreeUsePlayerBomb");
        tutorial.SendMessage("OnFreeUsePlayerBombAir");
        Assert.Equal(1, Fired("Blast"));
        Assert.Equal(1, Fired("AirStrike"));
    }

    Warning_BuyDaZhaoPanel MakeOffer()
    {
        Warning_BuyDaZhaoPanel offer = Build<Warning_BuyDaZhaoPanel>(Make("Offer"), w =>
        {
            w.AllChild = Make("All", w.gameObject);
            w.AirBomb = Make("AirBomb", w.AllChild);
            w.DaZhao = Make("DaZhao", w.AllChild);
        });
        Engine.Frame();
        return offer;
    }

    [Fact]
    public void OutOfBombsOfferSellsBombs()
    {
        Warning_BuyDaZhaoPanel offer = MakeOffer();
        Game.SetBombChance(1);
        Game.SetSlowChance(1);
        Game.OnBossAppeared(3);
        Assert.False(offer.AllChild.activeSelf);
        Game.SetBombChance(0);
        Game.SetSlowChance(0);
        Game.OnBossAppeared(3);
        Assert.True(offer.DaZhao.activeSelf && offer.AirBomb.activeSelf);
        Assert.Equal(-120f, offer.DaZhao.transform.localPosition.x);
        Assert.Equal(120f, offer.AirBomb.transform.localPosition.x);

        // With 70 crystals, the DaZhao offer is paid from crystals: 70 - 50 leaves 20, BombChance
        // goes from 0 to 3, SlowChance from 0 to 1, and the offer closes.
        Global.PlayerInfo.Crystal = 70;
        offer.SendMessage("OnClick_DaZhao");
        Assert.Equal(20, Global.PlayerInfo.Crystal);
        Assert.Equal(3, Game.BombChance);
        Assert.Equal(1, Game.SlowChance);
        Assert.False(offer.AllChild.activeSelf);

        Game.SetBombChance(0);
        Game.SetSlowChance(0);
        Game.OnBossAppeared(3);
        // With only 20 crystals, below the 50 needed, the click goes to the store and stops time.
        // The failed purchase leaves the crystals at 20.
        offer.SendMessage("OnClick_DaZhao");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Buyzzal_DaZhao", LokiNet.PurchaseRequests.Single());
        Engine.Frame();
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Click(box.ButtonOK);
        Assert.Equal(20, Global.PlayerInfo.Crystal);

        offer.SendMessage("OnClick_DaZhao");
        // Only the success id ending in |WarningDaZhao counts here. The |WarningAirBom one leaves
        // BombChance at 0, while the other gives 2 bombs and 2 slow chances and restores the time
        // scale.
        Succeed("Buyzzal_DaZhao|WarningAirBom");
        Assert.Equal(0, Game.BombChance);
        Succeed("Buyzzal_DaZhao|WarningDaZhao");
        Assert.Equal(2, Game.BombChance);
        Assert.Equal(2, Game.SlowChance);
        Assert.Equal("Purchase complete.", box.MessageLabel.text);
        Assert.Equal(1f, Time.timeScale);

        Game.SetBombChance(0);
        Game.SetSlowChance(0);
        Game.OnBossAppeared(3);
        // Even with the time scale forced to 0 beforehand, OnBossDisappeared closes the open offer
        // and sets the scale back to 1.
        Time.timeScale = 0f;
        Game.OnBossDisappeared();
        Assert.False(offer.AllChild.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BombBlastTicksShipDamageThenDespawns()
    {
        var mainShip = new MainShipInfo { Idx = 1, Id = 1 };
        mainShip.Bomb.Id = 3001;
        Global.PlayerInfo.Inventory.MainShipList.Add(mainShip);
        GameObject prefab = Make("BlastPrefab");
        prefab.SetActive(false);
        prefab.AddComponent<DamageInfo>();
        prefab.AddComponent<InstantBombDamage>();
        prefab.AddComponent<PlayerBombExplosion>();

        GameObject blast = Global.PrefabMgr.Spawn(prefab, Vector3.zero);
        InstantBombDamage hits = blast.GetComponent<InstantBombDamage>();
        // HitTargets is emptied on each damage tick: the target added before the 0.1 s frame and
        // the one added before the next 0.5 s are both gone afterwards.
        hits.HitTargets.Add(ship);
        Engine.Frame(0.1f);
        Assert.Empty(hits.HitTargets);
        hits.HitTargets.Add(ship);
        Run(0.5f, 0.1f);
        DamageInfo damage = blast.GetComponent<DamageInfo>();
        Assert.Equal(23, damage.damage);
        Assert.Equal(0f, damage.BPChargeRate);
        Assert.Empty(hits.HitTargets);
        // By 0.1 + 0.5 + 2.5 = 3.1 s after spawning, the blast has switched itself off, and the
        // next Spawn of the same template returns this very object.
        Run(2.5f, 0.1f);
        Assert.False(blast.activeSelf);
        Assert.Same(blast, Global.PrefabMgr.Spawn(prefab, Vector3.zero));
    }

    [Fact]
    public void ExitGiftSellsThePackage()
    {
        GameObject quitGo = Make("Quit");
        GameObject view = Make("View", quitGo);
        ApplicationQuit quit = quitGo.AddComponent<ApplicationQuit>();
        quit.IsEscape = true;
        PayPackageItem package = Make("Package").AddComponent<PayPackageItem>();
        package.ItemIndexList = new[] { 107, 116 };
        package.ItemIndexCount = new[] { 2, 3 };
        package.Core = 1000;
        package.Crystal = 50;
        ExitGiftPanel gift = Build<ExitGiftPanel>(Make("Gift"), g => { g.quit = quit; g.item = package; });
        // Item 116 ends at 4 below, one more than the package's 3, and the extra one comes from
        // this SlowTime item set to 1. Item 107 ends at just its 2.
        Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.SlowTime, 1);

        gift.SendMessage("OnClick_AirBomb");
        // The second click, made while the first request is pending, sends nothing, so only one
        // request is recorded.
        gift.SendMessage("OnClick_AirBomb");
        Assert.Equal("AirHunter_Charge68", LokiNet.PurchaseRequests.Single());
        Engine.Frame();
        Assert.Equal("Purchase failed.", box.MessageLabel.text);
        Click(box.ButtonOK);
        gift.SendMessage("OnClick_AirBomb");
        Assert.Equal(2, LokiNet.PurchaseRequests.Count);

        Succeed("AirHunter_Charge68");
        Assert.Equal(2, Global.PlayerInfo.Inventory.FindStoreItem(107).Quantity);
        Assert.Equal(4, Global.PlayerInfo.Inventory.FindStoreItem(116).Quantity);
        Assert.Equal(1000, Global.PlayerInfo.Core);
        Assert.Equal(50, Global.PlayerInfo.Crystal);
        Assert.True(Global.PlayerInfo.IsHaveGold);
        Assert.False(gift.gameObject.activeSelf);
        Assert.False(quitGo.activeSelf);
        Assert.False(quit.IsEscape);
        // The package notice shows without an OK button and closes itself after AutoCloseTime. The
        // completion message queued behind it then shows with its OK button.
        Assert.Equal("The package items have been added.", box.MessageLabel.text);
        Assert.False(box.ButtonOK.activeSelf);
        Run(box.AutoCloseTime + 0.1f);
        Assert.Equal("Purchase complete.", box.MessageLabel.text);
        Assert.True(box.ButtonOK.activeSelf);

        // In the exit path, with the quit screen up, its view hidden and time stopped, OnClickExit
        // shows the view again, hides the gift and resumes time.
        quitGo.SetActive(true);
        view.SetActive(false);
        gift.gameObject.SetActive(true);
        Time.timeScale = 0f;
        gift.SendMessage("OnClickExit");
        Assert.True(view.activeSelf);
        Assert.False(gift.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}

/*
 * These tests check that coupon redemptions and daily login rewards grant the right items, ships,
 * core and crystal, and show the right text. Redeem delivers a success or failure message for a
 * coupon name to the SDK controller singleton. MakeCoupons builds a CouponManager with per-coupon
 * settings and a PayPackageUIManager holding the Bronze, Silver and Gold packages. MakeRewardPanel
 * builds one day slot for each setup delegate passed in. The helpers Core, Slow, Random, Empty and
 * Plane describe each day's reward.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class RewardTests : SceneTest
{
    readonly CommonMessageBox box;

    public RewardTests() { box = MakeMessageBox(); }

    static PlayerInfo Player { get { return Global.PlayerInfo; } }

    static void Redeem(string coupon, bool success = true)
    {
        // The coupon name travels as the message argument, so one method can redeem any coupon.
        LokiNetSDKController.SharedInstance().SendMessage(success ? "OnRedeemSuccess" : "OnRedeemFailed", coupon);
    }

    CouponManager MakeCoupons()
    {
        // The hangar starts in SUB view. The Bronze gift later switches it to ALL.
        Make("Hangar").AddComponent<HangarUIManager>().PlaneViewType = ePlaneViewType.SUB;
        GameObject go = Make("Coupons");
        return Build<CouponManager>(go, c =>
        {
            c.ItemsInfo = Make("ItemsInfo", go);
            // The local function makes one child per coupon type, named after the enum value.
            CouponItemInfo Coupon(CouponItemInfo.CouponType type) => Child<CouponItemInfo>(c.ItemsInfo, type.ToString());
            CouponItemInfo bomb = Coupon(CouponItemInfo.CouponType.CouponFastBomb);
            bomb.ItemIndexList = new[] { 107 };
            bomb.ItemIndexCount = new[] { 3 };
            // ReplaceCore is what a Bronze or Silver gift pays when its plane is already unlocked:
            // 3000 core for Bronze and 2000 for Silver.
            Coupon(CouponItemInfo.CouponType.CouponBronzeGift).ReplaceCore = 3000;
            Coupon(CouponItemInfo.CouponType.CouponSliverGift).ReplaceCore = 2000;
            Coupon(CouponItemInfo.CouponType.CouponFDiamonds).CrystalItemIndex = 301;
            Coupon(CouponItemInfo.CouponType.CouponSDiamonds).CrystalItemIndex = 302;
            Coupon(CouponItemInfo.CouponType.CouponLDiamonds).CrystalItemIndex = 303;
            GameObject packages = Make("Packages", go);
            packages.SetActive(false);
            c.m_PayPackageUIManager = packages.AddComponent<PayPackageUIManager>();
            // Bronze and Silver both point at plane 2. Gold gives 1000 core, 50 crystal and two of
            // item 116.
            Child<PayPackageItem>(packages, "Bronze").PlaneId = 2;
            Child<PayPackageItem>(packages, "Silver").PlaneId = 2;
            PayPackageItem gold = Child<PayPackageItem>(packages, "Gold");
            gold.Core = 1000;
            gold.Crystal = 50;
            gold.ItemIndexList = new[] { 116 };
            gold.ItemIndexCount = new[] { 2 };
            packages.SetActive(true);
            c.VerifyPanel = Make("Verify", go);
            c.m_TextLabel = Child<UILabel>(c.VerifyPanel, "Text");
        });
    }

    [Fact]
    public void CouponsGrantTheirGifts()
    {
        AddMainShip(1, 10);
        AddMainShip(2, 2).IsLocked = true;
        AddSubShip(1, 1, 101);
        AddSubShip(2, 2, 201).IsLocked = true;
        CouponManager coupons = MakeCoupons();
        Engine.Frame();
        Assert.False(coupons.VerifyPanel.activeSelf);

        // Every redemption that counts is preceded by OnCouponClick. The GoldGift sent right after
        // FastBomb, with no click in between, leaves core at 0.
        coupons.OnCouponClick();
        Redeem("CouponFastBomb");
        Assert.Equal(3, Player.Inventory.FindStoreItem(107).Quantity);
        Assert.True(coupons.VerifyPanel.activeSelf);
        Assert.Equal("恭喜您获得+3Bomb", coupons.m_TextLabel.text);
        Redeem("CouponGoldGift");
        Assert.Equal(0, Player.Core);

        coupons.OnCouponClick();
        Redeem("CouponBronzeGift");
        MainShipInfo unlocked = Player.Inventory.FindMainShip(2);
        Assert.False(unlocked.IsLocked);
        Assert.True(unlocked.IsBuy);
        Assert.True(Player.IsHaveBronze);
        Assert.Equal(0, unlocked.FavorCount);
        // The first Bronze unlocks and buys main ship 2 with FavorCount 0, and marks Bronze as
        // owned. The second Bronze pays 3000 core instead.
        Assert.Equal("恭喜您获得 Saver II", coupons.m_TextLabel.text);
        Assert.Equal(ePlaneViewType.ALL, HangarUIManager.Get.PlaneViewType);
        coupons.OnCouponClick();
        Redeem("CouponBronzeGift");
        Assert.Equal(3000, Player.Core);

        coupons.OnCouponClick();
        Redeem("CouponSilverGift");
        // Silver unlocks sub 2. Redeeming it again adds 2000 core, bringing the total from 3000 to
        // 5000.
        Assert.False(Player.Inventory.FindSubShip(2).IsLocked);
        Assert.True(Player.IsHaveSilver);
        coupons.OnCouponClick();
        Redeem("CouponSilverGift");
        Assert.Equal(5000, Player.Core);

        coupons.OnCouponClick();
        Redeem("CouponGoldGift");
        // Gold adds 1000 to reach 6000, plus 50 crystal and two of item 116.
        Assert.Equal(6000, Player.Core);
        Assert.Equal(50, Player.Crystal);
        Assert.Equal(2, Player.Inventory.FindStoreItem(116).Quantity);
        Assert.StartsWith("恭喜您获得 1000 金币50 钻石+2Slow Time", coupons.m_TextLabel.text);

        coupons.OnCouponClick();
        Redeem("CouponSDiamonds");
        // SDiamonds uses crystal item 302 and brings crystal from 50 to 350, which shows 300 was
        // added.
        Assert.Equal(350, Player.Crystal);
        Assert.Equal("恭喜您获得300 钻石", coupons.m_TextLabel.text);

        coupons.OnCouponClick();
        // The failed LDiamonds uses up the click, so the success that follows it leaves crystal at
        // 350.
        Redeem("CouponLDiamonds", false);
        Redeem("CouponLDiamonds");
        Assert.Equal(350, Player.Crystal);
    }

    [Fact]
    public void SilverGiftAddsANewSubWhenNoneIsHeld()
    {
        AddSubShip(1, 1, 101);
        CouponManager coupons = MakeCoupons();
        Engine.Frame();
        coupons.OnCouponClick();
        Redeem("CouponSilverGift");
        // With only sub 1 held, Silver adds a new sub with data id 2, index 2 and level 201.
        SubShipInfo added = Player.Inventory.FindSubShipByDataId(2);
        Assert.Equal(2, added.Idx);
        Assert.Equal(201, added.LevelId);
        Assert.False(added.IsLocked);
        Assert.Equal("恭喜您获得 Hawk", coupons.m_TextLabel.text);
    }

    RewardPanel MakeRewardPanel(params System.Action<RewardItemInfo>[] days)
    {
        GameObject panelGo = Make("Reward");
        RewardPanel panel = panelGo.AddComponent<RewardPanel>();
        // Each day gets ReceivePanel and Panel_Effect children. The panel toggles these to mark
        // days that are already received and the current day.
        panel.ItemArray = days.Select((setup, i) =>
        {
            RewardItemInfo info = Child<RewardItemInfo>(panelGo, "Day" + i);
            Make("ReceivePanel", info.gameObject);
            Make("Panel_Effect", info.gameObject);
            setup(info);
            return info.gameObject;
        }).ToArray();
        panel.ReceiveButton = Make("Receive", panelGo);
        panel.VerifyPanel = Make("Verify", panelGo);
        RewardVerify verify = panel.VerifyPanel.AddComponent<RewardVerify>();
        verify.itemSprite = Child<UISprite>(panel.VerifyPanel, "Icon");
        verify.countLabel = Child<UILabel>(panel.VerifyPanel, "Count");
        // These three atlases are where RewardVerify finds the icons: "money" for core, ITEM_SLOW
        // and ICON_SAVER2.
        verify.atlaslist = new[] { MakeAtlas("LOBBY_03"), MakeAtlas("COMMON_00", "ITEM_SLOW"), MakeAtlas("PLANE_00", "ICON_SAVER2") };
        return panel;
    }

    static void Core(RewardItemInfo i) { i.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardCore; i.item_count = 500; }
    static void Slow(RewardItemInfo i) { i.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardItemOne; i.item_index = 116; i.item_count = 2; }
    static void Random(RewardItemInfo i) { i.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardItemRandom; i.RandomItemIndex = new[] { 107 }; i.item_count = 1; }
    static void Empty(RewardItemInfo i) { i.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardItemRandom; i.RandomItemIndex = new int[0]; }
    static void Plane(RewardItemInfo i) { i.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardPlaneOrItemOne; i.RandomItemIndex = new[] { 2 }; i.item_index = 107; i.item_count = 1; }

    static string Text(RewardPanel panel) { return panel.VerifyPanel.GetComponent<RewardVerify>().countLabel.text; }

    static string Icon(RewardPanel panel) { return panel.VerifyPanel.GetComponent<RewardVerify>().itemSprite.spriteName; }

    [Fact]
    public void DailyRewardMarksDaysAndGrantsToday()
    {
        RewardPanel panel = MakeRewardPanel(Core, Slow, Core, Random, Empty, Core, Core);
        // With day 3, index 1 shows as received, and index 2 is today, with its effect on and not
        // yet received.
        panel.UpdateItems(3);
        Assert.True(panel.ItemArray[1].transform.Find("ReceivePanel").gameObject.activeSelf);
        Assert.False(panel.ItemArray[2].transform.Find("ReceivePanel").gameObject.activeSelf);
        Assert.True(panel.ItemArray[2].transform.Find("Panel_Effect").gameObject.activeSelf);
        Assert.True(panel.ReceiveButton.activeSelf);
        Assert.False(panel.VerifyPanel.activeSelf);

        // Claiming day 3 grants 500 core and saves SuccessiveLoginDays 3 with today's date.
        panel.OnReceiveClick();
        Assert.Equal(500, Player.Core);
        Assert.Equal("金币 x 500", Text(panel));
        Assert.Equal("money", Icon(panel));
        JsonData saved = JsonMapper.ToObject(DataSerializeMgr.GetString("PlayerLocalInfo", ""));
        Assert.Equal(3, (int)saved["SuccessiveLoginDays"]);
        Assert.Equal(System.DateTime.Today, System.DateTime.Parse((string)saved["LastLoginTime"]).Date);

        panel.UpdateItems(2);
        panel.OnReceiveClick();
        Assert.Equal(2, Player.Inventory.FindStoreItem(116).Quantity);
        Assert.Equal("Slow Time x 2", Text(panel));
        Assert.Equal("ITEM_SLOW", Icon(panel));

        panel.UpdateItems(4);
        panel.OnReceiveClick();
        Assert.Equal(1, Player.Inventory.FindStoreItem(107).Quantity);

        panel.VerifyPanel.SetActive(false);
        // The empty random list logs an error and keeps the verify panel hidden. The count stays
        // at 4 from the last successful claim.
        panel.UpdateItems(5);
        panel.OnReceiveClick();
        Assert.Equal("Error: RewardItemInfo RandomItemIndex.Length <= 0", Debug.Lines.Last());
        Assert.False(panel.VerifyPanel.activeSelf);
        Assert.Equal(4, Player.SuccessiveLoginDays);

        // Day 9 is beyond the seven days built here, and the stored count comes out as 7.
        panel.UpdateItems(9);
        panel.OnReceiveClick();
        Assert.Equal(7, Player.SuccessiveLoginDays);
    }

    [Fact]
    public void DailyPlaneRewardUnlocksOrFallsBack()
    {
        AddMainShip(1, 10);
        AddMainShip(2, 2).IsLocked = true;
        // Both days offer plane 2, with item 107 x 1 as the fallback.
        RewardPanel panel = MakeRewardPanel(Plane, Plane);
        panel.UpdateItems(1);
        panel.OnReceiveClick();
        Assert.False(Player.Inventory.FindMainShip(2).IsLocked);
        Assert.Equal("Saver II x 1", Text(panel));
        Assert.Equal("ICON_SAVER2", Icon(panel));

        // Plane 2 is already unlocked on the second day, so the reward falls back to one bomb and
        // the message box explains why.
        panel.UpdateItems(2);
        panel.OnReceiveClick();
        Assert.Equal(1, Player.Inventory.FindStoreItem(107).Quantity);
        Assert.Equal("Bomb x 1", Text(panel));
        Assert.Equal("You already have this plane, so you get Bomb x 1 instead.", box.MessageLabel.text);
    }
}

// Stand-in for the LokiNet payment, tracking and coupon SDK. It is a billing service: every
// purchase is answered unpaid (the controller receives OnPurchaseFailed on the next frame). Only a
// caller that plays the native SDK's part may deliver a success, by sending the controller its
// OnPurchaseSuccess message. Tracking calls are recorded here and sent nowhere.
using System.Collections.Generic;

public static class LokiNet
{
    public enum ProductsEnum
    {
        AirHunter_FastBomb,
        AirHunter_SmallGamePause,
        AirHunter_Charge68,
        Buyzzal_DaZhao,
        GachaCube100,
        Product_AirHunter_2,
        Product_AirHunter_3,
        SKILL_CLEARJAM,
        CouponFastBomb,
        CouponBronzeGift,
        CouponSilverGift,
        CouponGoldGift,
        CouponFDiamonds,
        CouponSDiamonds,
        CouponLDiamonds,
    }

    /// <summary>The extra data that came with the SDK's last purchase answer.</summary>
    public static string ExtraData { get; internal set; } = string.Empty;

    /// <summary>Every product asked for, oldest first.</summary>
    public static readonly List<string> PurchaseRequests = new List<string>();

    /// <summary>Every tracking call, as "name:value".</summary>
    public static readonly List<string> TrackedEvents = new List<string>();

    /// <summary>The player's music setting as the SDK keeps it.</summary>
    public static bool MusicEnabled = true;

    public static void PurchaseProduct(string productId)
    {
        PurchaseRequests.Add(productId);
        LokiNetSDKController.SharedInstance().Answer("OnPurchaseFailed", productId);
    }

    public static void Track_UI_Click_Event(string name) { TrackedEvents.Add("UI_Click:" + name); }

    public static void Track_sClickAirBomOrDaZhaoUI(string name) { TrackedEvents.Add("ClickAirBomOrDaZhaoUI:" + name); }

    public static bool IsMusicEnable() { return MusicEnabled; }
}

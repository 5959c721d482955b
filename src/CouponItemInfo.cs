using UnityEngine;

/// <summary>
/// What a coupon gives: store items and their counts, the core paid instead when its ship is
/// already owned, or the billing item of its crystals.
/// </summary>
public class CouponItemInfo : MonoBehaviour
{
	public enum CouponType
	{
		CouponFastBomb,
		CouponBronzeGift,
		CouponSliverGift,
		CouponFDiamonds,
		CouponSDiamonds,
		CouponLDiamonds,
	}

	public int[] ItemIndexList = new int[0];
	public int[] ItemIndexCount = new int[0];
	public int ReplaceCore;
	public int CrystalItemIndex;
}

/*
 * BuyBom hooks both SDK callbacks before starting the purchase, and whichever callback answers
 * unhooks both, clears m_bLockBuy and sets timeScale back to 1. This way one purchase is handled
 * once and a later SDK event does not reach this object.
 */
using UnityEngine;

/// <summary>
/// Buys the small-pause bomb pack through the SDK, the way AHNormalBoom buys the fast bomb: time
/// stops while paying; a success adds two bombs, closes the panel and fires one.
/// </summary>
public class PlayerBombEventHandler : MonoBehaviour
{
	public GameBomPanel bompanel;

	public bool m_bLockBuy;

	public void BuyBom()
	{
		// Removing first keeps a repeated BuyBom from subscribing the handlers twice.
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseBomb;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

		LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseBomb;
		LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;

		m_bLockBuy = true;
		WaitNetworkMgr.Get.Show("Payment", false);
		Time.timeScale = 0;
		LokiNet.PurchaseProduct(LokiNet.ProductsEnum.AirHunter_SmallGamePause.ToString());
	}

	public void OnSkyNetPurchaseBomb(string featureID)
	{
		Time.timeScale = 1;

		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseBomb;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		WaitNetworkMgr.Get.Hide("Payment");
		m_bLockBuy = false;
		// An answer for another product still unhooks and unlocks but grants nothing.
		if (featureID.Equals(LokiNet.ProductsEnum.AirHunter_SmallGamePause.ToString()))
		{
			int num = Global.PlayerInfo.GameInfo.GetBomChanceNum();
			// For example, 3 bomb chances become 5.
			Global.PlayerInfo.GameInfo.SetBombChance(num + 2);
			bompanel.Exit();

			GameObject player = GameObject.FindWithTag("Player");
			PlayerBomb playerBomb = player != null ? player.GetComponent<PlayerBomb>() : null;
			// Without a Player-tagged ship holding a PlayerBomb, the bombs are still added, but no
			// success message shows and none fires.
			if (playerBomb != null)
			{
				QUseNetworkHelper.Get.ShowBuyOK();
				playerBomb.OnPlayerBomb();
			}
		}
	}

	public void OnSkyNetPurchaseFailed(string sItemID)
	{
		m_bLockBuy = false;
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseBomb;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

		Time.timeScale = 1;

		// ShowBuyFail also hides the Payment wait, which this handler does not hide itself.
		QUseNetworkHelper.Get.ShowBuyFail();
	}
}

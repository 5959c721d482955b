/*
 * Shows a purchase panel when a boss appears and hides it when the boss leaves, offering whichever
 * of the bomb and slow charges are used up. A click either spends crystals or starts an external
 * purchase whose result comes through LokiNetSDKController events, which the handlers subscribe
 * per click and then unsubscribe. The pressed flags block repeat clicks while a purchase is
 * pending and decide whether DelayPause resumes time.
 */
using UnityEngine;
using System;
using System.Collections;

public class Warning_BuyDaZhaoPanel : MonoBehaviour
{
	public GameObject AllChild;
	public GameObject AirBomb;
	public GameObject DaZhao;

	private bool m_bBuyDaZhaoActionPressed = false;
	private bool m_bBuyBombActionPressed = false;

	/// <summary>
	/// Kept as text and parsed with int.Parse on each click, so it must stay a plain integer or the
	/// click throws FormatException.
	/// </summary>
	private string BuyDaZhaoShopId = "151";
	private string NormalBomeShopID = "171";

	
	void Start()
	{
		m_bBuyDaZhaoActionPressed = false;
		m_bBuyBombActionPressed = false;
		
		Global.PlayerInfo.GameInfo.OnBossAppeared += OnBossAppeared;
		Global.PlayerInfo.GameInfo.OnBossDisappeared += OnBossDisappeared;
	}
	
	void OnBossAppeared(int bossID)
	{
		Show();
	}
	
	void OnBossDisappeared()
	{
		CloseDialog();
	}
	
	public void OnSkyNetPurchaseDaZhao(string featureID)
	{
		WaitNetworkMgr.Get.Hide("Payment");
		
		m_bBuyDaZhaoActionPressed = false;

		// Returns before unsubscribing when ExtraData doesn't match, so the handlers stay attached
		// for a later matching callback.
		if (false == LokiNet.ExtraData.Equals("WarningDaZhao")) return;

		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseDaZhao;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		if (featureID.Equals(LokiNet.ProductsEnum.Buyzzal_DaZhao.ToString()))
		{
			int chance = Global.PlayerInfo.GameInfo.GetBomChanceNum();
			Global.PlayerInfo.GameInfo.SetBombChance(chance + 2);
			chance = Global.PlayerInfo.GameInfo.GetSlowChance();
			Global.PlayerInfo.GameInfo.SetSlowChance(chance + 2);
			
			CloseDialog();
			QUseNetworkHelper.Get.ShowBuyOK();
		}
	}
	
	public void OnSkyNetPurchaseFailed(string sItemID)
	{
		m_bBuyDaZhaoActionPressed = false;
		m_bBuyBombActionPressed = false;
		
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseDaZhao;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseAirBomb;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		QUseNetworkHelper.Get.ShowBuyFail();
	}
	
	private void OnClick_DaZhao()
	{
		if (true == m_bBuyDaZhaoActionPressed) return;
		var nCrystalPrice = QGameDataMgr.Get.FindStoreData(int.Parse(BuyDaZhaoShopId)).Price;

		if (Global.PlayerInfo.Crystal < nCrystalPrice)
		{
			// Removing before adding keeps each handler attached once, even if an earlier purchase
			// left them subscribed.
			LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseDaZhao;
			LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
			
			LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseDaZhao;
			LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
			
			m_bBuyDaZhaoActionPressed = true;
			Time.timeScale = 0f;
			LokiNet.PurchaseProduct(LokiNet.ProductsEnum.Buyzzal_DaZhao.ToString());
		}
		else
		{
			// The crystal path grants 3 bomb and 1 slow charge, while a bought product grants 2
			// and 2; starting from 0 and 0, this path leaves 3 and 1.
			Global.PlayerInfo.Crystal -= nCrystalPrice;
			
			int chance = Global.PlayerInfo.GameInfo.GetBomChanceNum();
			Global.PlayerInfo.GameInfo.SetBombChance(chance + 3);
			chance = Global.PlayerInfo.GameInfo.GetSlowChance();
			Global.PlayerInfo.GameInfo.SetSlowChance(chance + 1);
			
			CloseDialog();
		}
	}
	
	public void OnSkyNetPurchaseAirBomb(string featureID)
	{
		m_bBuyBombActionPressed = false;
		
		if (false == LokiNet.ExtraData.Equals("WarningAirBom")) return;
		
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseAirBomb;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		if (featureID.Equals(LokiNet.ProductsEnum.Buyzzal_DaZhao.ToString()))
		{
			int chance = Global.PlayerInfo.GameInfo.GetBomChanceNum();
			Global.PlayerInfo.GameInfo.SetBombChance(chance + 2);
			chance = Global.PlayerInfo.GameInfo.GetSlowChance();
			Global.PlayerInfo.GameInfo.SetSlowChance(chance + 2);
			
			// Unlike the DaZhao handler this one doesn't close the dialog, which OnClick_AirBomb
			// already closed.
			QUseNetworkHelper.Get.ShowBuyOK();
		}
	}
	
	private void OnClick_AirBomb()
	{
		if (true == m_bBuyBombActionPressed) return;

		LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseAirBomb;
		LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;

		m_bBuyBombActionPressed = true;
		LokiNet.PurchaseProduct(LokiNet.ProductsEnum.Buyzzal_DaZhao.ToString());
		Debug.LogError("__DirectUse_OnClick_DaZhaob AirHunter_FastBomb____");

		// The dialog closes right after the purchase starts, so time keeps running while the
		// purchase is pending.
		CloseDialog();
	}
	
	public void CloseDialog()
	{
		AllChild.SetActiveRecursively(false);
		Time.timeScale = 1f;
		
		if(Global.PlayerInfo.GameInfo.OnPause != null ) Global.PlayerInfo.GameInfo.OnPause( false );
	}
	
	public IEnumerator DelayPause()
	{
		yield return new WaitForSeconds(1.5f);
		if(Global.PlayerInfo.GameInfo.OnPause != null ) Global.PlayerInfo.GameInfo.OnPause( true );
		Time.timeScale = 0f;
		// WaitForSeconds counts scaled time, so with timeScale at 0 this wait only ends after
		// something else, such as CloseDialog, sets it above 0.
		yield return new WaitForSeconds(1.5f);
		
		// Time resumes here only when no purchase is pending; otherwise it is left to CloseDialog.
		if (m_bBuyDaZhaoActionPressed == false && m_bBuyBombActionPressed == false)
			Time.timeScale = 1f;
	}

	public void Show()
	{
		AllChild.SetActiveRecursively(false);
		
		// The panel stays hidden when both charges remain above 0.
		if (Global.PlayerInfo.GameInfo.BombChance > 0 && Global.PlayerInfo.GameInfo.SlowChance > 0) return;
		AllChild.SetActiveRecursively(true);
		
		if (Global.PlayerInfo.GameInfo.BombChance <= 0 && Global.PlayerInfo.GameInfo.SlowChance <= 0)
		{
			// Both charges are used up: both buttons show, placed at x -120 and 120.
			DaZhao.SetActiveRecursively(true);
			AirBomb.SetActiveRecursively(true);
			
			DaZhao.transform.localPosition = new Vector3(-120, DaZhao.transform.localPosition.y, DaZhao.transform.localPosition.z);
			AirBomb.transform.localPosition = new Vector3(120, AirBomb.transform.localPosition.y, AirBomb.transform.localPosition.z);
		}
		else if (Global.PlayerInfo.GameInfo.BombChance > 0 && Global.PlayerInfo.GameInfo.SlowChance <= 0)
		{
			// Only the slow charge is used up: the AirBomb button shows alone, centred at x 0.
			DaZhao.SetActiveRecursively(false);
			AirBomb.SetActiveRecursively(true);
			
			AirBomb.transform.localPosition = new Vector3(0, AirBomb.transform.localPosition.y, AirBomb.transform.localPosition.z);
		}
		else if (Global.PlayerInfo.GameInfo.BombChance <= 0 && Global.PlayerInfo.GameInfo.SlowChance > 0)
		{
			// Only the bomb charge is used up: the DaZhao button shows alone at x 0.
			DaZhao.SetActiveRecursively(true);
			AirBomb.SetActiveRecursively(false);
			
			DaZhao.transform.localPosition = new Vector3(0, DaZhao.transform.localPosition.y, DaZhao.transform.localPosition.z);
		}
	}
}

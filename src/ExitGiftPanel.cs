/*
 * Sells one fixed package through the LokiNet SDK and grants its contents locally when the
 * purchase succeeds. OnClick_AirBomb subscribes both SDK result handlers and starts the purchase.
 * Whichever handler fires clears the guard flag and unsubscribes both. On success, GetItem credits
 * the package, and the panel and the quit UI are hidden.
 */
using UnityEngine;

public class ExitGiftPanel : MonoBehaviour {
	/// <summary>
	/// Stops repeat clicks from starting overlapping purchases; only the two SDK result handlers
	/// reset it.
	/// </summary>
	private bool m_bBuyDaZhaoActionPressed = false;
	public ApplicationQuit quit;
	public PayPackageItem item;

	void Start()
	{
	}
	
	//最新版本的天网SDK的 方法
	public void OnSkyNetPurchaseDaZhao(string featureID)
	{
		WaitNetworkMgr.Get.Hide("Payment");
		m_bBuyDaZhaoActionPressed =  false;
		// Both handlers are removed before the product check, so a success for any product ends
		// this wait, but only the matching ID is granted.
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseDaZhao;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		if (featureID.Equals(LokiNet.ProductsEnum.AirHunter_Charge68.ToString()))
		{
			GetItem(item);
			this.gameObject.SetActiveRecursively(false);
			quit.AllActive(false);
			quit.IsEscape=false;
			QUseNetworkHelper.Get.ShowBuyOK();
		}	
	}



	void OnClick_AirBomb()
	{
		if(m_bBuyDaZhaoActionPressed)
		{
			return;
		}
		
		// Each click adds the handlers once, because the guard blocks re-entry until a result
		// clears it.
		LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseDaZhao;
		LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
		m_bBuyDaZhaoActionPressed =true;	
		LokiNet.PurchaseProduct(LokiNet.ProductsEnum.AirHunter_Charge68.ToString());
		Debug.LogError("__DirectUse_OnClick_DaZhaob AirHunter_FastBomb____");
	}

	void OnClickExit()
	{
		this.CloseDialog();
		Time.timeScale = 1f;
	}

	public void CloseDialog()
	{
		quit.ViewAll(true);
		this.gameObject.SetActiveRecursively(false);
	}

	public void OnSkyNetPurchaseFailed(string sItemID)
	{
		m_bBuyDaZhaoActionPressed =  false;
		LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseDaZhao;
		LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
		
		QUseNetworkHelper.Get.ShowBuyFail();
	}

	public void GetItem(PayPackageItem ppitem)
	{
		PlayerInfo player = Global.PlayerInfo;
		if (player != null)
		{
			int nSize = ppitem.ItemIndexList.Length;
			DataTableType dataSet = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
			if (dataSet != null)
			{
				for (int i = 0; i < nSize; i++)
				{
					int nItemID = ppitem.ItemIndexList[i];
					
					foreach (QDataStore item in dataSet.Values)
					{
						if (item.StoreItemID == nItemID)
						{
							int nKeepCount = 0;
							// If ItemIndexCount is shorter than ItemIndexList, the missing entries
							// count as 0.
							if (i < ppitem.ItemIndexCount.Length) {
								nKeepCount = ppitem.ItemIndexCount[i];
							}
							
							ItemInfo iteminfo = player.Inventory.FindStoreItem(nItemID);
							if (iteminfo != null) {
								// The new total replaces the stored value: granting 3 on top of an
								// existing 2 writes 5.
								nKeepCount += iteminfo.Quantity;
							}
							
							if (nKeepCount != 0) {
								// The value is keyed by the store record's ItemGroup, not by
								// nItemID, and a zero total is skipped.
								player.Inventory.SetStoreItem((STOREITEM_VALUETYPE)item.ItemGroup, nKeepCount);
							}
							break;
						}
					}
				}
			}
			
			player.Core += ppitem.Core;
			player.Crystal += ppitem.Crystal;
			
			Global.PlayerInfo.IsHaveGold = true;
			QUseNetworkHelper.Get.BottomUIUpdate();
			
			string strMsg = QGameDataMgr.Get.FindMessageString(eMessage.MSG_PayPackageBuy);
			if (strMsg != null) {
				CommonMessageBox.Get.SendMsg(strMsg, CommonMessageBox.MessageType.Message_NON, null);
			}
			
			Global.FavorDataMng.SaveData();
		}
	}
}

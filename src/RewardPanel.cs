/*
 * Runs a daily login reward panel of boxes, one per day. UpdateItems must be called first: it sets
 * dayIndex, marks earlier days as received and highlights today's box. OnReceiveClick then reads
 * that box's RewardItemInfo and grants coins, a store item or a plane. If the grant succeeds, it
 * shows RewardVerify on VerifyPanel and saves the login day count.
 */
using System;
using UnityEngine;

public class RewardPanel : MonoBehaviour {
	/// <summary>
	/// 宝箱数物品组（要包含RewardItemInfo脚本组件）
	/// </summary>
	public GameObject[] ItemArray;

	/// <summary>
	/// 当前玩家登陆天数
	/// </summary>
	public int dayIndex = 0;

	public GameObject VerifyPanel;
	public GameObject ReceiveButton;
	void Start () {
	
	}
	
	void Update () {
	
	}
	/// <summary>
	/// 设置宝箱显示状况
	/// </summary>
	void ResetActive()
	{
		// Hides every box's received mark and effect, plus the confirm panel and button, so a new
		// day's state starts clean.
		for(int i=0;i<ItemArray.Length;i++)
		{
			GameObject receivePanel = ItemArray[i].transform.FindChild("ReceivePanel").gameObject;
			if(null!=receivePanel)
			{
				receivePanel.SetActive(false);
			}
			
			GameObject effect = ItemArray[i].transform.FindChild("Panel_Effect").gameObject;
			if(null!=effect)
			{
				effect.SetActive(false);
			}
		}
		
		VerifyPanel.SetActive(false);
		ReceiveButton.SetActive(false);
	}
	//更新列表数据
	public void UpdateItems(int currentday)
	{
		// Clamps the day to the number of boxes. A day of zero or less returns before anything is
		// reset.
		if(currentday>ItemArray.Length){
			currentday = ItemArray.Length;
		}
		if(currentday <= 0){
			return;
		}
		ResetActive ();
		// For example, currentday 3 gives dayIndex 2: boxes 0 and 1 show their received mark and
		// box 2 gets the effect.
		dayIndex = currentday-1;
		for(int i=0;i<dayIndex;i++)
		{
			GameObject receivePanel = ItemArray[i].transform.FindChild("ReceivePanel").gameObject;
			if(null!=receivePanel)
			{
				receivePanel.SetActive(true);
			}
		}
		GameObject effect = ItemArray[dayIndex].transform.FindChild("Panel_Effect").gameObject;
		if(null!=effect)
		{
			effect.SetActive(true);
		}
		ReceiveButton.SetActive(true);
	}
	
	// 接收奖励按钮
	public void OnReceiveClick()
	{
		RewardItemInfo itemInfo = ItemArray[dayIndex].gameObject.GetComponent<RewardItemInfo>();
		if (null != itemInfo) 
		{
			PlayerInfo player = Global.PlayerInfo;
			bool addSucc = false;
			bool isHavePlane = false;
			if(player!=null){
				RewardVerify rewardVerify = VerifyPanel.GetComponent<RewardVerify>();
				int rewardIndex = 0;
				// Coins are granted here directly. Item cases only choose rewardIndex, which is
				// granted by the store lookup below.
				switch(itemInfo.Reward_Type){
				case RewardItemInfo.REWARD_TYPE.RewardCore:
					player.Core+=itemInfo.item_count;
					addSucc = true;
					break;
				case RewardItemInfo.REWARD_TYPE.RewardItemOne:
					rewardIndex = itemInfo.item_index;
					break;
				case RewardItemInfo.REWARD_TYPE.RewardItemRandom:
					if(itemInfo.RandomItemIndex.Length <= 0){
						Debug.LogError("RewardItemInfo RandomItemIndex.Length <= 0");
						return;
					}
					int randomCount =itemInfo.RandomItemIndex.Length;
					// The integer Range excludes its upper bound, so with 4 entries randomIndex is
					// 0 to 3.
					int randomIndex =  UnityEngine.Random.Range(0,randomCount);
					rewardIndex = itemInfo.RandomItemIndex[randomIndex];
					break;
				case RewardItemInfo.REWARD_TYPE.RewardPlaneOrItemOne:
					if(itemInfo.RandomItemIndex.Length <= 0){
						Debug.LogError("RewardPlaneOrItemOne RewardItemInfo RandomItemIndex.Length <= 0");
						return;
					}
					DataTableType dataTableP = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility);
					QDataPlaneAbility dataP = QGameDataMgr.Get.FindPlaneAbilityData(itemInfo.RandomItemIndex[0]);	//奖励机体信息

					// The player already has the plane if any unlocked owned ship shares a
					// BaseGroup with the reward plane, RandomItemIndex[0].
					if(dataTableP!=null && dataP!=null){
						foreach(QDataPlaneAbility data in dataTableP.Values){		//公用数据循环
							MainShipInfo mainShip = player.Inventory.FindMainShipByDataId(data.PlaneID);		//玩家已存在机体
							if(mainShip!=null && !mainShip.IsLocked && dataP.BaseGroup==mainShip.Detail.BaseGroup){			//机体类型相同
								isHavePlane = true;
								break;
							}
						}
					}

					if(isHavePlane){		//已存在，则改为奖励物品
						rewardIndex = itemInfo.item_index;
						// The type change stays on the component, so the store lookup below runs
						// and SetInfo sees an item reward.
						itemInfo.Reward_Type = RewardItemInfo.REWARD_TYPE.RewardItemOne;
					}else{
						//不存在 逻辑同 RewardPlane流程
						MainShipInfo mainShip = player.Inventory.FindMainShipByDataId(itemInfo.RandomItemIndex[0]);	//先查找玩家是否已获得机体
						// If no ship record matches, addSucc stays false, so nothing is shown or
						// saved.
						if(mainShip!=null){
							mainShip.IsLocked = false;		//解锁
							mainShip.IsBuy = true;			//已购买
							rewardIndex = itemInfo.RandomItemIndex[0];
							addSucc = true;
						}
					}
					break;
				}
				// Runs for single and random items, including a plane reward turned into an item
				// above.
				if(itemInfo.Reward_Type != RewardItemInfo.REWARD_TYPE.RewardCore && 
				   itemInfo.Reward_Type != RewardItemInfo.REWARD_TYPE.RewardPlaneOrItemOne){		//物品
					DataTableType dataTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
					foreach(QDataStore data in dataTable.Values)
					{
						if (data.StoreItemID == rewardIndex)
						{
							int allCount = itemInfo.item_count;
							ItemInfo item = player.Inventory.FindStoreItem(rewardIndex);
							if (item != null)
							{
								allCount += item.Quantity;
							}
							// The new count is the existing quantity plus item_count. For example,
							// 3 held plus 2 granted gives 5.
							player.Inventory.SetStoreItem((STOREITEM_VALUETYPE)data.ItemGroup, allCount);
							addSucc = true;
							break;
						}
					}
				}
				// The login time and day count are saved only when a reward was added and the
				// verify component exists.
				if ((null != rewardVerify)&&(addSucc)) 
				{
					QUseNetworkHelper.Get.BottomUIUpdate();
					VerifyPanel.SetActive(true);
					rewardVerify.SetInfo(rewardIndex,itemInfo.item_count,itemInfo.Reward_Type,isHavePlane);
					
					//更新时间
					player.LastLoginTime = DateTime.Now;		//保存当前登陆时间
					player.SuccessiveLoginDays = dayIndex + 1;
					// The saved day count is capped at 7. For example, dayIndex 8 would give 9,
					// which is stored as 7.
					if (player.SuccessiveLoginDays >= 7)
					{
						player.SuccessiveLoginDays = 7;
					}
					player.UpdateLocalInfo();
				}
			}
		}
	}
	
}

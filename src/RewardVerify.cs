/*
 * Fills the reward confirm view with an atlas, icon and "name x count" label chosen from the
 * reward type. Coins keep the default money icon. Items are looked up in the store table. Planes
 * use the player's ship data.
 */
using UnityEngine;

public class RewardVerify : MonoBehaviour {

	public UISprite itemSprite;
	public UILabel countLabel;
	/// <summary>
	/// Indexed by REWARD_ATLAS, so it must hold at least three atlases in the enum's order.
	/// </summary>
	public UIAtlas[] atlaslist;
	enum REWARD_ATLAS
	{
		REWARD_LOBBY_03,
		REWARD_COMMON_00,
		REWARD_PLANE_00
	};
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetInfo(int index, int count, RewardItemInfo.REWARD_TYPE Reward_Type, bool isHavePlane)
	{
		itemSprite.atlas = atlaslist[(int)REWARD_ATLAS.REWARD_LOBBY_03];
		string displayName = "金币";
		string icon = "money";
		if(Reward_Type != RewardItemInfo.REWARD_TYPE.RewardCore && 
		   Reward_Type != RewardItemInfo.REWARD_TYPE.RewardPlaneOrItemOne){			//物品
			itemSprite.atlas = atlaslist[(int)REWARD_ATLAS.REWARD_COMMON_00];
			icon = GetIcon(index, out displayName);
		}
		//已存在 飞机 随机转换为 物品，但提示仍显示飞机带来的提示
		if(Reward_Type == RewardItemInfo.REWARD_TYPE.RewardItemOne && isHavePlane){
			QDataMessage planeData = QGameDataMgr.Get.FindMessage(192);
			if (planeData != null)
			{
				CommonMessageBox.Get.SendMsg(string.Format(planeData.Context, count, displayName), CommonMessageBox.MessageType.Message_NON);
			}
		}
		//飞机或物品
		if(Reward_Type == RewardItemInfo.REWARD_TYPE.RewardPlaneOrItemOne){
			itemSprite.atlas = atlaslist[(int)REWARD_ATLAS.REWARD_PLANE_00];

			// If the ship isn't found, the coin defaults stay in place on the plane atlas.
			MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShipByDataId(index);
			if (null != ship)
			{
				icon = ship.Detail.Icon_Resource;
				displayName = ship.Detail.PlaneName;
			}
		}
		
		itemSprite.spriteName = icon;
		itemSprite.MakePixelPerfect();
		countLabel.text = displayName + " x " + count.ToString();
	}
	/// <summary>
	/// Returns the first store entry whose id matches, or empty name and icon when none does.
	/// </summary>
	private string GetIcon(int index, out string name)
	{
		DataTableType dataTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
		foreach(QDataStore data in dataTable.Values)
		{
			if (data.StoreItemID == index)
			{
				name = data.GoodsName;
				return data.Icon_Resource;
			}
		}
		name = string.Empty;
		return string.Empty;
	}
}

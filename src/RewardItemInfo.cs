using UnityEngine;

public class RewardItemInfo : MonoBehaviour {
	/// <summary>
	/// 礼品item索引
	/// </summary>
	public int item_index = 0;
	/// <summary>
	/// 礼品item数量
	/// </summary>
	public int item_count;

	//是随机礼品的索引值（随机领一个）
	public int[] RandomItemIndex;

	/// <summary>
	/// Field meaning depends on this type: RewardCore uses item_count only, RewardItemRandom picks
	/// from RandomItemIndex, RewardPlaneOrItemOne uses RandomItemIndex[0] as the ship and
	/// item_index as the fallback item.
	/// </summary>
	public enum REWARD_TYPE{
		RewardCore,		//金钱
		RewardItemOne,	//物品
		RewardItemRandom,		//随机物品（多个里随机一个）
		RewardPlaneOrItemOne,	//战机或物品 若已有战机，则补偿 若没战机，则送战机
	};
	public REWARD_TYPE Reward_Type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

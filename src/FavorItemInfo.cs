using UnityEngine;

/// <summary>
/// One ship in the sortie screen's list: which ship it is, its icon, and the slot it holds
/// (-1 for none).
/// </summary>
public class FavorItemInfo : MonoBehaviour
{
	public UISprite Sprite_Icon;

	string ItemTextureName = string.Empty;

	public int _Index { get; set; }
	public int _ItemID { get; set; }
	public bool _IsLock { get; set; }
	public bool _IsSelect { get; set; }
	public bool _IsSale { get; set; }
	public int _FavorCount { get; set; }
	public HangarUIManager.UI_PLANETYPE _PlaneType { get; set; }
	public int _BaseGroup { get; set; }

	public string _ItemTextureName
	{
		get { return ItemTextureName; }
		set
		{
			ItemTextureName = value;
			if (Sprite_Icon != null)
			{
				Sprite_Icon.spriteName = value;
			}
		}
	}
}

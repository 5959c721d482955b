/*
 * Each time the object is enabled, picks the sprite for one part slot of the player's current main
 * ship and sets it on the button's tween target. A slot past the ship's capacity shows as
 * disabled, a slot with no part as empty, and an unsupported part as low-version; any other part
 * shows its own icon.
 */
using UnityEngine;
using System.Collections;

public class InstalledPartsButton : MonoBehaviour
{
	public int             partsIndex; // 0オリジン
	
	#region MONOBEHAVIOUR METHODS
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	#endregion
	
	#region PRIVATE METHODS
	// 背景スプライトの設定
	void BackgroundChange()
	{
		// With no main ship, the button keeps its previous enabled state and sprite.
		if ( Global.PlayerInfo.CurrentMainShip == null ) {
		    return ;
		}
		
		UIButton button = gameObject.GetComponent<UIButton>();
		
		// タブボタンを有効にする
		button.isEnabled = true;
	
		GameObject normalSprite = button.tweenTarget;
		
		// 装備可能な数量
		int maxParts = Global.PlayerInfo.CurrentMainShip.Detail.MaxParts;
	
		// 装備しているパーツ
		ArrayList arrlist    = Global.PlayerInfo.CurrentMainShip.installedParts;
		
		// パーツの装備が禁止されている場合
		if( maxParts < partsIndex + 1 ) {
			// With MaxParts 2, partsIndex 2 gives 2 < 3, so the third slot is disabled.
			normalSprite.GetComponent<UISprite>().spriteName = "PARTS_SLOT_DISABLE";	
		}
		// 空の場合
		else if ( arrlist.Count < partsIndex + 1 ) {
			normalSprite.GetComponent<UISprite>().spriteName = "PARTS_SLOT_EMPTY";	
		}
		// 装備している場合
		else {
			// The cast expects every entry in installedParts to be a PartsAbilityInfo.
			PartsAbilityInfo partsAbility = (PartsAbilityInfo)arrlist[partsIndex];
			
			// バージョンが違いすぎて装備できないパーツ
			if ( partsAbility.Unsupported ) {
				normalSprite.GetComponent<UISprite>().spriteName = "PARTS_SLOT_LOWVERSION";	
			}
			else {
				normalSprite.GetComponent<UISprite>().spriteName = partsAbility.Detail.IconResource;	
			}
		}
		
		// サイズを変更しておく
		normalSprite.transform.localScale = new Vector3(69f, 69f, 1f);
	}
	#endregion
	
	#region MONOBEHAVIOUR METHODS
	void OnEnable()
	{
		// Re-reads the ship state on every enable.
		BackgroundChange();
	}
	#endregion
}

/*
 * Shows a paused purchase prompt for one of two products. Show picks the title and visible content
 * and sets timeScale to 0. OnClick calls the matching BuyBom.
 */
using UnityEngine;
using System;

public class GameBomPanel : MonoBehaviour {
	public UISprite title;
	private  LokiNet.ProductsEnum  type;
	public AHNormalBoom fastbom;
	public  PlayerBombEventHandler norlbom;
	public GameObject fastobj;
	public GameObject norobj;
	public void Show(LokiNet.ProductsEnum Type)
	{
		type=Type;
		this.gameObject.SetActiveRecursively(true);
		if(type==LokiNet.ProductsEnum.AirHunter_FastBomb)
		{
			title.spriteName="img_zhongjihedang";
			fastobj.SetActive(true);
			norobj.SetActive(false);
		}
		else if(type ==LokiNet.ProductsEnum.AirHunter_SmallGamePause)
		{
			title.spriteName="img_zhongjibisha";
			fastobj.SetActive(false);
			norobj.SetActive(true);
		}

		// Stays paused until Exit runs.
		Time.timeScale=0f;
	}

	void OnClick()
	{
		if(type ==LokiNet.ProductsEnum.AirHunter_FastBomb)
		{
			fastbom.BuyBom();
		}
		else if(type ==LokiNet.ProductsEnum.AirHunter_SmallGamePause)
		{
			norlbom.BuyBom();
		}

	}

	void Close()
	{
        // Close alone does not restore timeScale; only Exit resumes time.
        this.gameObject.SetActiveRecursively(false);
	}

	public void Exit()
	{
		Time.timeScale=1f;
		Close();
	}
	
	
}

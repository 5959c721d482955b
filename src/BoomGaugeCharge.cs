/*
 * Mirrors the player's bomb charge onto a slider and an icon fill, and fires OnBombFullCharge
 * while the charge is full.
 */
using UnityEngine;

public class BoomGaugeCharge : MonoBehaviour 
{	
	public UISlider filledSlider;
	public GameObject targetButton = null;
	public UISlicedSprite backgroundSprite;
	public UISlicedSprite completeSprite;
	public UISlicedSprite nobombSprite;
	public UIFilledSprite filledSprite;
	public UIFilledSprite BombIconfilledSprite;


	GameObject Player = null;
	PlayerBombInfo boomTimer = null;
	
	// Use this for initialization
	void Start () 
	{

	}

	/// <summary>
	/// Replaces the charge source; if Player has not been found yet, the next Update lookup
	/// overwrites it.
	/// </summary>
	public void ChangeBoomTimer( GameObject playership )
	{
		boomTimer = playership.GetComponent<PlayerBombInfo>();
	}

	// Update is called once per frame
	void Update () {
	
		if( Player == null )
		{	
			Player = GameObject.FindWithTag( "Player" );				
			if( Player != null )
			{	
				boomTimer = Player.GetComponent<PlayerBombInfo>();			
			}
		}
		
		if( boomTimer != null )
		{	

			filledSlider.sliderValue = boomTimer.Percentage;
			if(BombIconfilledSprite!=null)
			{
				// The icon fill runs opposite to the charge: 0.25 charged gives 0.75 fill.
				BombIconfilledSprite.fillAmount = 1.0f-boomTimer.Percentage;
			}

			// Fires on every frame in which the charge is full and completeSprite is inactive, so
			// the calls repeat until something activates completeSprite.
			if( boomTimer.IsFull && ! (completeSprite.gameObject.active ))
			{
				if( Global.PlayerInfo.GameInfo.OnBombFullCharge != null )
				{
					Global.PlayerInfo.GameInfo.OnBombFullCharge();
				}
			}
		}
	}
}

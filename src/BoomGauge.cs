/*
 * Shows the player's bomb charge as a slider and a stepped sprite, and switches to a full-gauge
 * state that shows targetButton once the charge is full. Update keeps searching for the object
 * tagged Player until it is found, then reads its PlayerBombInfo every frame.
 */
using UnityEngine;

public class BoomGauge : MonoBehaviour 
{	
	GameObject Player = null;

	PlayerBombInfo boomTimer = null;

	Transform boomGauge = null;
	Transform filledGauge = null;
	UISprite spriteGauge = null;
	public GameObject targetButton = null;
	
	// Use this for initialization
	void Start () 
	{
		boomGauge = gameObject.transform.FindChild("BombGauge");
		filledGauge = gameObject.transform.FindChild("FilledGauge");
		
		if( null != boomGauge )
		{
			spriteGauge = boomGauge.gameObject.GetComponent<UISprite>();
		}
	}

	
	// Update is called once per frame
	void Update () {
	
		if( null == Player )
		{	
			Player = GameObject.FindWithTag( "Player" );				
			if( null != Player )
			{	
				boomTimer = Player.GetComponent<PlayerBombInfo>();			
			}
		}
		
		if( null != boomTimer )
		{	
			// Requires a UISlider on this same object; it is fetched anew each frame.
			UISlider uiSlider = GetComponent<UISlider>();
			uiSlider.sliderValue = boomTimer.Percentage;
	
			if( !boomTimer.IsFull )
			{
				// Scales Percentage by 19 and floors it: 0.5 gives floor(9.5) = 9, so ChangeUI
				// shows sprite INGAME_HUD_BOMB_09, because the {0:00} format pads single digits.
				int nStateNum = (int)Mathf.Floor( boomTimer.Percentage * 19.0f);
				
				ChangeUI( nStateNum );
				if( null != targetButton )
				{
					targetButton.gameObject.SetActiveRecursively( false );
				}
			}
			else
			{
				FullGauge();
			}
		}
	}
	
	void ChangeUI( int spriteNum )
	{
		if( null != boomGauge )
		{
			if( !boomGauge.gameObject.active )
			{	
				boomGauge.gameObject.SetActiveRecursively( true );
			}
			
			if( null != spriteGauge )
			{
				spriteGauge.spriteName = string.Format("INGAME_HUD_BOMB_{0:00}", spriteNum);			
			}
		}
		
		if( null != filledGauge )
		{
			filledGauge.gameObject.SetActiveRecursively( false );
		}
	}
	
	private void OnSliderChange( float value ) 
	{
	}

	/// <summary>
	/// Reverse of ChangeUI: shows the filled gauge and the button, and hides the stepped sprite.
	/// </summary>
	void FullGauge( )
	{
		if( null != filledGauge )
		{
			filledGauge.gameObject.SetActiveRecursively( true );
		}

		if( null != boomGauge )
		{
			boomGauge.gameObject.SetActiveRecursively( false );
		}
		if( null != targetButton )
		{
			targetButton.gameObject.SetActiveRecursively( true );
		}
	}
}

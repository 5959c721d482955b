/*
 * Drives an air-bomb button. A click spends one stored charge from the slow-chance count in
 * Global.PlayerInfo.GameInfo and calls PlayerBomb.OnAirBombing; with no charges, it opens the bomb
 * panel offering the fast-bomb product instead. Each bomb starts a 10-second cooldown, which
 * Update counts down while showing the whole seconds left and a disabled overlay. BuyBom
 * subscribes to the SDK purchase events, locks clicks and pauses time. Whichever of the success or
 * failure handlers runs first unsubscribes both, unlocks clicks and restores a time scale of 1.
 */
using UnityEngine;
using System.Collections;


public class AHNormalBoom : MonoBehaviour {
	
	public UILabel CountDown_Num;
	public UILabel HasCount;
	public GameBomPanel bompanel;

    public GameObject m_pDaZhaoDisableImg;

    string BuyDaZhaoShopId = "151";
    string NormalBomeShopID = "171";
	/// <summary>
	/// Seconds of cooldown left; any value above 0 blocks OnClick and keeps the overlay visible.
	/// </summary>
	float CountDown = 0f;
    float CountDownNeedTime = 10f;

    private GameObject m_GamePlayer = null;
    private PlayerBomb AHPlayerBomb;

    public bool m_bLockNormalBoomClick;
	// Use this for initialization
	void Start () {
        m_bLockNormalBoomClick = false;
        
        if (m_GamePlayer == null)
        {
            m_GamePlayer = GameObject.FindGameObjectWithTag("Player");
        }
        if (m_GamePlayer != null)
        {
            AHPlayerBomb = m_GamePlayer.GetComponent<PlayerBomb>();
        }
        CountDown_Num.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(CountDown > 0)
		{
			CountDown -= Time.deltaTime;
			CountDown_Num.gameObject.SetActive(true);
			// The cast truncates, so 9.7 seconds left shows "9" and the last partial second shows
			// "0".
			CountDown_Num.text = ((int)CountDown).ToString();
            m_pDaZhaoDisableImg.SetActive(true);
            // Clamps the final frame's overshoot to 0 and hides the countdown and overlay, so
            // Update stops entering this block on later frames.
            if (CountDown < 0)
            {
                CountDown = 0;
                CountDown_Num.gameObject.SetActive(false);
                m_pDaZhaoDisableImg.SetActive(false);
            }
		}
       // Refreshed every frame, so charges bought or spent elsewhere appear without a separate
       // call.
       HasCount.text = Global.PlayerInfo.GameInfo.SlowChance.ToString();
	}



    IEnumerator OnDelayRecord(string Sname)
    {
        // WaitForSeconds runs on scaled time, so this second report is held back while timeScale
        // is 0.
        yield return new WaitForSeconds(0.5f);
        LokiNet.Track_sClickAirBomOrDaZhaoUI(Sname);
    }

        
	void OnClick()
	{
        if (this.CountDown>0)
        {

            return;
        }
        // The click is reported twice: once now, and again half a second later through
        // OnDelayRecord.
        LokiNet.Track_sClickAirBomOrDaZhaoUI("AirBom");
        StartCoroutine(OnDelayRecord("AirBom"));
        OnClick_AirBomb();
	}
    public void UseAirBomb()
    {
        if (AHPlayerBomb != null)
        {
            // Fires a bomb and starts the cooldown without reading or changing the stored charge
            // count.
            CountDown = CountDownNeedTime;
            AHPlayerBomb.OnAirBombing();
        }


    }

    public void OnSkyNetPurchaseAirBomb(string featureID)
    {
        Time.timeScale = 1;

        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseAirBomb;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
        WaitNetworkMgr.Get.Hide("Payment");
        m_bLockNormalBoomClick = false;
        // Only the fast-bomb product grants anything; the lock, events, overlay and time scale
        // above are restored for any product ID.
        if (featureID.Equals(LokiNet.ProductsEnum.AirHunter_FastBomb.ToString()))
        {
            int Num = Global.PlayerInfo.GameInfo.GetSlowChance();
            // Adds two charges and fires one bomb at once without spending either of them, e.g. 0
            // charges becomes 2.
            Global.PlayerInfo.GameInfo.SetSlowChance(Num + 2);
            bompanel.Exit();
            
            if (AHPlayerBomb != null)
            {
                CountDown = CountDownNeedTime;
                QUseNetworkHelper.Get.ShowBuyOK();
                AHPlayerBomb.OnAirBombing();
            }


        }


    }

    public void OnSkyNetPurchaseFailed(string sItemID)
    {
        m_bLockNormalBoomClick = false;
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseAirBomb;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        Time.timeScale = 1;

        QUseNetworkHelper.Get.ShowBuyFail();

    }

	void OnClick_AirBomb(){
        // Set while a purchase is pending, so clicks made in the meantime do nothing.
        if (m_bLockNormalBoomClick)
        {
            return;
        }
        if (AHPlayerBomb == null)
        {
            AHPlayerBomb = GameObject.FindWithTag("Player").GetComponent<PlayerBomb>();
        }
        if(AHPlayerBomb == null)
        {
            Debug.LogError("playerBomb is null_____");
            return; 
        }
             int hasBomb =  Global.PlayerInfo.GameInfo.GetSlowChance();

             // With 1 charge, the count drops to 0 and a bomb fires; the next click with 0 charges
             // opens the panel instead.
             if (hasBomb <= 0)
             {
                 bompanel.Show(LokiNet.ProductsEnum.AirHunter_FastBomb);
             }
             else
             {
                 Global.PlayerInfo.GameInfo.SetSlowChance(hasBomb - 1);
                if (AHPlayerBomb != null)
                {
                    AHPlayerBomb.OnAirBombing();
                    CountDown = CountDownNeedTime;
                }
             }
	}

    public void BuyBom()
    {
        // Removing the handlers first keeps each one subscribed only once, even when BuyBom is
        // called again before a result arrives.
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseAirBomb;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseAirBomb;
        LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
        
        m_bLockNormalBoomClick = true;
        WaitNetworkMgr.Get.Show("Payment", false);
          
        // Game time stays paused until OnSkyNetPurchaseAirBomb or OnSkyNetPurchaseFailed sets it
        // back to 1.
        Time.timeScale = 0;
        LokiNet.PurchaseProduct(LokiNet.ProductsEnum.AirHunter_FastBomb.ToString());
        Debug.LogError("__DirectUse_OnClick_DaZhaob AirHunter_FastBomb____");
   
    }

}

using UnityEngine;

/// <summary>
/// Drives the cube draw screen: spinning cube frames, the progress gauge, then the result panel and
/// the back and redraw buttons.
/// </summary>
public class GachaResultBefor : MonoBehaviour {

	enum BUTTON_ENABLE
	{
		GACHA_BACK,
		GACHA_RESTART,
		GACHA_MAX,
	};
	
	
	/// <summary>
	/// Number of sprite frames in the cube spin, CUBE_SPIN_00 to CUBE_SPIN_14.
	/// </summary>
	const int m_iMaxFrame = 15;
	
	/// <summary>
	/// 큐브연출때 파티클효과
	/// </summary>
	public GameObject ObjEffect;
	
	/// <summary>
	/// 큐브연출때 파티클게이지
	/// </summary>
	public GameObject ObjGauge;

	/// <summary>
	/// 큐브연출때 퍼센테이지
	/// </summary>
	public GameObject ObjLabel;
	
	/// <summary>
	/// 큐브연출 끝난후 결과값
	/// </summary>
	public GameObject ObjResult;
	
	/// <summary>
	/// 큐브연출 끝난후 선택지 판떼기
	/// </summary>
	public GameObject ObjCubeSelect;
	
	/// <summary>
	/// 큐브연출 끝난후 결과값중에 돌아가기 버튼
	/// </summary>
	public GameObject ObjBackButton;
	
	/// <summary>
	/// 큐브연출 끝난후 결과값중에 다시뽑기 버튼
	/// </summary>
	public GameObject ObjReStartButton;
	
	string CubeRun;
	string CubeComplete;

	public int m_iPrice
	{
		get;
		set;
	}
	
	public int m_iNowGachaType
	{
		get;
		set;
	}
	
	/// <summary>
	/// 한번에뽑을지 열번에뽑을지
	/// </summary>
	public int m_iNowGachaCount
	{
		get;
		set;
	}
	
	/// <summary>
	/// 큐브 연출 시간
	/// </summary>
	public float m_fDelay;

	/// <summary>
	/// End Effect Play Time
	/// </summary>
	public float m_fPlayTime;
	
	/// <summary>
	/// 큐브 게이지 끝 시간
	/// </summary>
	public float m_fProgressTime;
	
	/// <summary>
	/// 뽑기 결과 GameObject에서 Script받기위한 코드
	/// </summary>
	public Gacharesult m_GachaResult;

	/// <summary>
	/// 큐브 게이지 갯수
	/// </summary>
	public GameObject[] ProgressBarList;
	
	float m_EffectTime;
	float m_CheckTime;
	
	/// <summary>
	/// 다시뽑기가 가능했는지 체크
	/// </summary>
	public int m_iGachaRestartCount
	{
		get;
		set;
	}
	
	/// <summary>
	/// 다시뽑기 연타 방지를위한 타임
	/// </summary>
	float m_fButtonTime;
	
    /// <summary>
    /// 연출을 끝내줄 이펙트(폭발)
    /// </summary>
	ParticleSystem m_GachaEffect;
	
	/// <summary>
	/// 게이지에 표시될 퍼센테이지
	/// </summary>
	UILabel m_ProgressLabel;

	
	int m_iGachaCount;
	
	/// <summary>
	/// 결과값이 나왔는지 체크
	/// </summary>
	bool m_bResultOpen;

	// 돌아가는 회전큐브 스프라이트 변경시키기 위한 변수들
	int m_iCurrentFrame;
	float m_fCurrentTime;
	/// <summary>
	/// Frame rate basis for the spin; init copies m_iFrame into it.
	/// </summary>
	int m_iDiceFrame = 50;
	float m_fFixTime;


	/// <summary>
	/// 재시작버튼 잠시 잠글때
	/// </summary>
	public bool m_bReStart
	{
		get;
		set;
	}
	
	UIButton[]	m_Button = new UIButton[2];
	
	string CubeName = "CUBE_SPIN_";
	
	/// <summary>
	/// With m_iMaxFrame 15, CubeAniInit gives a frame step of 1/50/15, about 1.3 ms, so the spin
	/// advances roughly one frame per rendered frame.
	/// </summary>
	int m_iFrame = 50;
	
	bool m_PlayAnimation = true;

	// Use this for initialization
	public void init () {
		// Starts closed so Update does nothing until ClearData opens a new run.
		m_bResultOpen = true;
		
		m_GachaEffect = ObjEffect.GetComponent<ParticleSystem>();
		m_ProgressLabel = ObjLabel.GetComponent<UILabel>();
		m_GachaResult = ObjResult.GetComponent<Gacharesult>();
        m_GachaResult.Init();
		ObjResult.SetActive(false);

		m_Button[0] = ObjBackButton.GetComponent<UIButton>();
		m_Button[1] = ObjReStartButton.GetComponent<UIButton>();
		
		ResetButton(true);
		
		CubeRun = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Effect_Text1).Context;
		CubeComplete = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Effect_Text2).Context;
		
		// The redraw button prefab needs a child named "Label" holding a UILabel.
		UILabel label = m_Button[1].transform.FindChild("Label").GetComponent<UILabel>();
		label.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Effect_Button_Text2).Context;
		
		m_TitleLabel.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Title).Context;
		
		// Same position and scale as the finished state; InitProgress later switches to the
		// running layout.
		Vector3 pos = m_ProgressLabel.gameObject.transform.localPosition;
		pos.Set(pos.x, -318f, pos.z);
		m_ProgressLabel.gameObject.transform.localPosition = pos;
		
		Vector3 scale = m_ProgressLabel.gameObject.transform.localScale;
		scale.Set(34, 34, 1);
		m_ProgressLabel.gameObject.transform.localScale = scale;
		m_ProgressLabel.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Text2).Context;
		
		m_iDiceFrame = m_iFrame;
		
		m_bReStart = false;
		
		CubeAniInit();
	}

	void Start()
	{
		init ();
	}
	
	/// <summary>
	/// 돌아가는 큐브사운드임
	/// </summary>
	public void PlaySound(){
		QSoundMgr.Get.Play("Sound/Sound/Cube_Effect_Obj(Long)",false);
	}

	
	// Update is called once per frame
	void Update () {
		
		//거의 처음 바로재시작 방지임 근데 이거땜시 좀 느려질수잇을듯
		if(m_bReStart)
		{
			// Keeps the redraw button locked for one second after m_bReStart is set, against
			// double taps.
			m_fButtonTime += Time.deltaTime;
			
			if(m_fButtonTime > 1.0f)
			{
				m_bReStart = false;
				m_fButtonTime = 0f;	
			}
		}
		
		//결과 출력창이 뜨면 프로세스 ㄴㄴ해용
		if(m_bResultOpen)
		{
			// While the result is showing, the gauge and the spin stop.
			return;
		}
		
		m_EffectTime += Time.deltaTime;
		
		//이까지는 뭐 기본적으로 돌아감ㅋㅋ
		if(m_EffectTime < m_fPlayTime)
		{
			// Phase 1: for m_fPlayTime seconds the gauge fills and the tail timer stays at zero.
			UpdateProgressBar();
			m_CheckTime = 0f;
		}
		else if(m_CheckTime < m_fDelay && m_EffectTime >= m_fPlayTime)
		{
			m_CheckTime += Time.deltaTime;
			// Phase 2 rescales the spin step from this frame's length.
			float diceFrame = m_iDiceFrame / m_fDelay;
			diceFrame *= Time.deltaTime;
			m_fFixTime = 1.0f / diceFrame;
			m_fFixTime = m_fFixTime / m_iMaxFrame;
			//ㅇㅣ까지는 돌아감... 원래는 5초 기다리는데 어차피 결과값일찍뽑으니 프로그래스바 돌게해주려고 호출
			UpdateProgressBar();
		}
		//딜레이타임지나거나 다 돌아가면 연출 끝
		else if(m_CheckTime >= m_fDelay && !ObjResult.active)
		{
			if(m_PlayAnimation)
			{
				m_PlayAnimation = false;	
			}
			// Phase 3: after m_fDelay seconds past the play time, open the result once.
			StopProgress();
		}
		
		CubeAnimation();
	}
	
	void UpdateProgressBar()
	{
		// Segment m_iGachaCount lights once elapsed time passes its share; for example with 10
		// bars and m_fProgressTime 5, bar 3 lights after 1.5 s.
		float gaugeTime = m_fProgressTime / ProgressBarList.Length * m_iGachaCount;
		int percent = (int)(m_EffectTime / m_fProgressTime * 100);
		
		if(m_EffectTime > gaugeTime)
		{
			Cube_Progress progress= ProgressBarList[m_iGachaCount].GetComponent<Cube_Progress>();
			progress.GuageOnOff(true);
			// Index stops at the last bar so ProgressBarList is never read past its end.
			if(m_iGachaCount < ProgressBarList.Length-1)
			{
			  m_iGachaCount++;
			}
		}

		// Shows 100 one frame early, because truncation alone could leave the label at 99.
		if(m_EffectTime + Time.deltaTime >= m_fProgressTime)
		{
		  percent = 100;
		}
		
		m_ProgressLabel.text = string.Format(CubeRun,percent);
	}
	
	void StopProgress () {
		if(m_CheckTime >= m_fDelay)
		{
			m_CheckTime = 0;
			m_PlayAnimation = false;
			 
			// Set before the result opens so Update stops driving the gauge.
			m_bResultOpen = true;
			ObjResult.SetActiveRecursively(true);
			
			//한번뽑을때랑 여러번뽑을때 연출끝나고 나올 글자 다르니 수정해주는거
			switch(m_iNowGachaCount)
			{
			case 1:
				QDataUIText result_buy_one = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Text2);
				if(result_buy_one != null)
				{
					CubeComplete = result_buy_one.Context;
				}
				break;
			case 10:
				QDataUIText result_buy_ten = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Text3);
				if(result_buy_ten != null)
				{
					CubeComplete = result_buy_ten.Context;
				}
				break;
			}
			
			//돌아갈때로 글자 바꾸려고 위치랑 사이즈강제조정
			Vector3 pos = m_ProgressLabel.gameObject.transform.localPosition;
			pos.Set(pos.x, -318f, pos.z);
			m_ProgressLabel.gameObject.transform.localPosition = pos;
			
			Vector3 scale = m_ProgressLabel.gameObject.transform.localScale;
			scale.Set(34, 34, 1);
			m_ProgressLabel.gameObject.transform.localScale = scale;
			
			QDataUIText result_str = QGameDataMgr.Get.FindUIText(eUIText.MSG_Cube_Text2);
			if(result_str != null)
			{
				m_ProgressLabel.text = CubeComplete;
			}
		}
	}
	
	/// <summary>
	/// 세일하는얘랑 원가얘랑 단가조하기해서 퍼센테이지 가져오기
	/// </summary>
	/// <returns>The sale percent.</returns>
	int GetSalePercent()
	{
        // Returns 0 when no chance row exists or the count is neither 1 nor 10.
        float result = 0f;
		
		float saleprice = 0f;
		float price = 0f;
		
		QDataCapsuleChance cube_chance = QGameDataMgr.Get.FindCapsuleChance(m_iNowGachaType);
		if(cube_chance != null)
		{
			switch(m_iNowGachaCount)
			{
			case 1:
				price = cube_chance.Price;
				saleprice = cube_chance.Price_Sale;
				break;
			case 10:
				price = cube_chance.Price10;
				saleprice = cube_chance.Price10_Sale;
				break;
			}
			
			// Discount percent: price 100 and sale 70 give (100-70)/(100/100) = 30. A price of 0
			// divides by zero.
			result = (price - saleprice) / (price/100);
		}
		return (int)result;
	}
	
	/// <summary>
	/// 버튼 비활성화,활성화
	/// </summary>
	/// <param name="bSet">true = 활성화, false = 비활성화.</param>
	public void ResetButton(bool bSet)
	{
	    // Both buttons must be set in init before this runs.
	    foreach(UIButton button in m_Button)
		{
			button.isEnabled = bSet;
		}
	}
	
	/// <summary>
	/// 값들 다 초기화
	/// </summary>
	public void ClearData()
	{	
		// Resets the timers and flags for a new draw; m_bResultOpen false lets Update run the
		// animation again.
		m_EffectTime = 0f;
		m_iGachaCount = 0;
		m_CheckTime = 0f;
		m_PlayAnimation = true;
		m_bResultOpen = false;
		
		ResetButton(false);
		CubeAniInit();
		
		// Clears the previous response so a new one can be filled in.
		m_GachaResult.m_Gacha = null;
		InitProgress();
	}
	
	/// <summary>
	/// Plays the effect.
	/// </summary>
	public void PlayEffect()
	{
		m_GachaEffect.Play(true);
	}
	
	/// <summary>
	/// 게이지들 초기화
	/// </summary>
	public void InitProgress()
	{
		if(m_ProgressLabel != null)
		{
			Vector3 pos = m_ProgressLabel.gameObject.transform.localPosition;
			pos.Set(pos.x, -289.4f, pos.z);
			m_ProgressLabel.gameObject.transform.localPosition = pos;
			
			Vector3 scale = m_ProgressLabel.gameObject.transform.localScale;
			scale.Set(42, 42, 1);
			m_ProgressLabel.gameObject.transform.localScale = scale;
		}
		
		foreach (GameObject obj_gauge in ProgressBarList)
		{
			Cube_Progress progress= obj_gauge.GetComponent<Cube_Progress>();
			progress.GuageOnOff(false);
		}
	}

    public void OnSkyNetPurchaseSuccess(string featureID)
    {
        // Only the cube product continues; other product IDs leave the handlers subscribed.
        if (featureID.Equals(LokiNet.ProductsEnum.GachaCube100.ToString()))
        {
            LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;
            LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

            //재시작 버튼 누를때 몇번째 다시뽑는지 체크해주는거 이거도 Restart 조건으로 하였음
            m_iGachaRestartCount++;

            REQ_GACHA req = new REQ_GACHA();
            req.accesstoken = Global.AccountInfo.AccessToken;
            req.userid = Global.PlayerInfo.UserID;
            req.capsuletype = m_iNowGachaType;
            req.consecutive = m_iNowGachaCount;
            // continuecapsule marks a redraw; IsCrystal false says it was paid by purchase, not
            // gems.
            req.continuecapsule = true;
            req.IsCrystal = false;
            QUseNetworkHelper.Get.SendGachaRandomCapsule(req);
            Global.PlayerInfo.UpdateLocalInfo();

            QUseNetworkHelper.Get.ShowBuyOK();
        }
    }

    public void OnSkyNetPurchaseFailed(string sItemID)
    {
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        QUseNetworkHelper.Get.ShowBuyFail();
    }


	/// <summary>
	/// 다시뽑기 버튼 누를시 구현할 함수
	/// </summary>
	/// <param name="Button">Button.</param>
	void RestartGacha (GameObject Button)
	{
		if (Button == null)
		{
			return;
		}
	
		if (Button.name == "RestartButton")
		{
			if(!m_bReStart)
			{
				m_bReStart = true;
				// 200 gems pays for a redraw directly; below that the redraw becomes an in-app
				// purchase.
				if(Global.PlayerInfo.Crystal >= 200)
				{
					//재시작 버튼 누를때 몇번째 다시뽑는지 체크해주는거 이거도 Restart 조건으로 하였음
					m_iGachaRestartCount++;
				
					REQ_GACHA req = new REQ_GACHA();
					req.accesstoken = Global.AccountInfo.AccessToken;
					req.userid = Global.PlayerInfo.UserID;
					req.capsuletype = m_iNowGachaType;
					req.consecutive = m_iNowGachaCount;
					req.continuecapsule = true;
					req.IsCrystal = true;
					QUseNetworkHelper.Get.SendGachaRandomCapsule(req);

                    Global.PlayerInfo.UpdateLocalInfo();
				}
				else
				{
                    // Unsubscribes first so the handlers are attached once only, even after
                    // repeated taps.
                    LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;
                    LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

                    LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseSuccess;
                    LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
                    LokiNet.PurchaseProduct(LokiNet.ProductsEnum.GachaCube100.ToString());

                    Debug.LogError("__Buy AirHunter_CubeBox _");
				}
			}
		}
	}

	void GachaResultBeforComplete()
	{
		GachaResultBeforClose();
	}
	
	public void GachaResultBeforClose()
	{
		ClearData();
		// m_iGachaRestartCount resets to 0 so the next GachaRun click runs a full init.
		this.gameObject.SetActiveRecursively(false);
		m_iGachaRestartCount = 0;
	}
	
	/// <summary>
	/// 큐브판떼기 연출해줄 ㅋㅋㅋ
	/// </summary>
	public void OnCubeSelect()
	{
		if (ObjCubeSelect != null)
		{
			ObjCubeSelect.gameObject.SetActiveRecursively(true);
		}
	}

	void CubeAniInit()
	{
		m_PlayAnimation = true;
		
		// Frame step in seconds: 1/m_iFrame split across the m_iMaxFrame sprites.
		m_fFixTime = 1f / m_iFrame;
		m_fFixTime = m_fFixTime / m_iMaxFrame;
		
		m_fCurrentTime = 0f;
		m_iCurrentFrame = 0;
		// Resets the GameObject name only; the sprite shown changes on the next CubeAnimation
		// step.
		m_CubeDice.name = string.Format(CubeName + "{0}{1}", 0 , 0);
	}
	
	void CubeAnimation()
	{
		if(!m_PlayAnimation)
		{
			return;
		}
		
		m_fCurrentTime += Time.deltaTime;
		
		if(m_fFixTime <= m_fCurrentTime)
		{
			m_fCurrentTime = 0f;
			
			m_iCurrentFrame++;
			if(m_iCurrentFrame >= m_iMaxFrame)
			{
				m_iCurrentFrame = 0;
			}
			
			string name = CubeName;
			// Pads to two digits, so frame 3 becomes CUBE_SPIN_03 and frame 12 becomes
			// CUBE_SPIN_12.
			if(m_iCurrentFrame <10)
			{
				name += "{0}{1}";
				name = string.Format(name, 0, m_iCurrentFrame);
			}
			else
			{
				name += "{0}";
				name = string.Format(name, m_iCurrentFrame);
			}
			m_CubeDice.spriteName = name;

		}
	}
	
	
	/// <summary>
	/// 큐브 돌아가는 부분
	/// </summary>
	public UISprite m_CubeDice;
	
	/// <summary>
	/// 큐브타이틀
	/// </summary>
	public UILabel m_TitleLabel;
}

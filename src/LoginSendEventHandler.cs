/*
 * Handles the login button: a click sends an authentication request through QUseNetworkHelper and
 * starts loading RenewalLobbyScene asynchronously. Awake resets the click and loading flags,
 * starts the button tween and hides both loading sprites, and Start copies the stored LocalUserID
 * into the input field's label. While the scene loads, Update spins the loop sprite and counts
 * elapsed time, and once loading finishes the LOGIN_PROCESS wait indicator is hidden. m_bClicked
 * blocks repeat clicks, but LoginPC, LoadLobby and OnInitAndLoadingLobby do not check it
 * themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginSendEventHandler : MonoBehaviour
{
	public GameObject				systemMassagePanel;
	public GameObject				SysInfo;
	public GameObject				InputObj;
	public UILabel					infoMsg;

	/// <summary>
	/// Seconds spent loading, accumulated by Update only while m_bIsLoading is set.
	/// </summary>
	public float					m_fTime;
	public bool						m_bIsLoading;
	public bool						m_bCanLoad;
	
    /// <summary>
    /// Shared by OnClick and the Ledou callback and cleared only in Awake, so whichever comes first
    /// makes the other have no effect.
    /// </summary>
    public bool                     m_bClicked;
    public UIButton m_UILoginButton;
    public AlphaTween               BtnTweener;
    public GameObject               m_spriteLoop;
    public GameObject               m_SpriteLoading;
	/// <summary>
	/// Spinner speed in degrees per second: at 360, the loop sprite turns one full circle each
	/// second.
	/// </summary>
	float m_rotateSpeed = 360f;
	
	AsyncOperation async;

	void Awake()
	{
        m_bClicked = false;
		m_bIsLoading = false;
		m_bCanLoad = false;
		m_fTime = 0;
        // BtnTweener, m_spriteLoop and m_SpriteLoading must be assigned, as Awake uses them
        // without null checks.
        BtnTweener.SetPlay(true);
        m_spriteLoop.SetActive(false);
        m_SpriteLoading.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		// Without InputObj there is no field to prefill; the stored ID is copied into its child
		// named UILabel.
		if( null == InputObj )
		{
			return;	
		}

		Transform pChild = InputObj.transform.FindChild("UILabel");
		if( pChild != null )
		{
			UILabel infoLabel = pChild.GetComponent<UILabel>();
			if( infoLabel != null )
			{
				// LocalUserID.Get loads the ID on first access.
				infoLabel.text = LocalUserID.Get.m_szUserID;
			}
		}
	}

	#region Ledou event handler
	/// <summary>
	/// Only the first callback takes effect; the Ledou identifiers are not used here.
	/// </summary>
	public void LoginPC_AfterLedou( string ledouUser, string ledouOpenID, string ledouGameID, string ledouSessionID )
	{
        if (!m_bClicked)
        {
            m_bClicked = true;
            m_bCanLoad = true;
        }
	}
	#endregion

	/// <summary>
	/// 넷웍초기화 및 게임정보 요청
	/// </summary>
	public void OnInitAndLoadingLobby()
	{

		// The request is sent before the scene load starts, and this method does not wait for any
		// reply.
		REQ_AUTH_LD data = new REQ_AUTH_LD();
		// The chained assignment writes the same user ID into both the global player info and the
		// request.
		data.userid = Global.PlayerInfo.UserID = "test";
		data.devicename = SystemInfo.deviceModel;
		data.osinfo = SystemInfo.operatingSystem;
		data.macaddr = string.Empty;
		data.playerKey = string.Empty;
		QUseNetworkHelper.Get.SendAuth_LD( data );
		
		StartCoroutine(LoadScene("RenewalLobbyScene"));
	}
	
	/// <summary>
	/// Loads the lobby without sending authentication.
	/// </summary>
	public void LoadLobby()
	{
		StartCoroutine(LoadScene("RenewalLobbyScene"));
	}

    public void LoginPC()
    {
        Debug.Log(" login click!" + Time.time); 
        // Reached from OnClick after its guard; direct callers bypass the repeat-click check.
        m_bCanLoad = true;
        OnInitAndLoadingLobby();
    }

    void OnClick()
    {
        // Returns on every click after the first, so the request and the scene load start only
        // once.
        if (m_bClicked) { return; }
        if (LokiNet.IsMusicEnable())
        {
        }
        m_bClicked = true;

        Debug.Log(" 22 login click!" + Time.time);

        LoginPC();
    }

	/// <summary>
	/// Switches the UI to its loading state, waits for the asynchronous load, then hides the wait
	/// indicator registered as LOGIN_PROCESS.
	/// </summary>
	IEnumerator LoadScene(string scenename)
	{
		m_bIsLoading = true;
		BtnTweener.SetPlay(false);
        m_spriteLoop.SetActive(true);
        m_SpriteLoading.SetActive(true);
		/// Load Level
		async = Application.LoadLevelAsync( scenename );
		yield return async;
		Debug.Log("Loading complete");
		
		WaitNetworkMgr.Get.Hide( "LOGIN_PROCESS" );
        

    }

	void Update()
	{
		if( m_bIsLoading )
		{
			// Negative z rotation scaled by deltaTime: after half a second the sprite has turned
			// 180 degrees.
			m_spriteLoop.transform.Rotate( 0.0f, 0.0f, -m_rotateSpeed * Time.deltaTime );			
			m_fTime += Time.deltaTime;	            
		}
	}

	/// <summary>
	/// Fills one label per SystemInfo property; each child must exist under SysInfo with exactly
	/// the given name, since the lookups are used without null checks.
	/// </summary>
	void SystemInfoInit()
	{
        Transform pChild = SysInfo.transform.FindChild("operatingSystem");
        pChild.gameObject.GetComponent<UILabel>().text = "operatingSystem : " + SystemInfo.operatingSystem;

        pChild = SysInfo.transform.FindChild("processorType");
        pChild.gameObject.GetComponent<UILabel>().text = "processorType : " + SystemInfo.processorType;

        pChild = SysInfo.transform.FindChild("processorCount");
        pChild.gameObject.GetComponent<UILabel>().text = "processorCount : " + SystemInfo.processorCount.ToString();

        pChild = SysInfo.transform.FindChild("systemMemorySize");
        pChild.gameObject.GetComponent<UILabel>().text = "systemMemorySize : " + SystemInfo.systemMemorySize.ToString();

        pChild = SysInfo.transform.FindChild("graphicsMemorySize");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsMemorySize : " + SystemInfo.graphicsMemorySize.ToString();

        pChild = SysInfo.transform.FindChild("graphicsDeviceName");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsDeviceName : " + SystemInfo.graphicsDeviceName;

        pChild = SysInfo.transform.FindChild("graphicsDeviceVendor");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVendor : " + SystemInfo.graphicsDeviceVendor;

        pChild = SysInfo.transform.FindChild("graphicsDeviceID");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsDeviceID : " + SystemInfo.graphicsDeviceID.ToString();

        pChild = SysInfo.transform.FindChild("graphicsDeviceVendorID");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVendorID : " + SystemInfo.graphicsDeviceVendorID.ToString();

        pChild = SysInfo.transform.FindChild("graphicsDeviceVersion");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsDeviceVersion : " + SystemInfo.graphicsDeviceVersion;

        pChild = SysInfo.transform.FindChild("graphicsShaderLevel");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsShaderLevel : " + SystemInfo.graphicsShaderLevel.ToString();

        pChild = SysInfo.transform.FindChild("graphicsPixelFillrate");
        pChild.gameObject.GetComponent<UILabel>().text = "graphicsPixelFillrate : " + SystemInfo.graphicsPixelFillrate.ToString();

        pChild = SysInfo.transform.FindChild("supportsShadows");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsShadows : " + SystemInfo.supportsShadows.ToString();

        pChild = SysInfo.transform.FindChild("supportsRenderTextures");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsRenderTextures : " + SystemInfo.supportsRenderTextures.ToString();

        pChild = SysInfo.transform.FindChild("supportsImageEffects");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsImageEffects : " + SystemInfo.supportsImageEffects.ToString();

        pChild = SysInfo.transform.FindChild("supportedRenderTargetCount");
        pChild.gameObject.GetComponent<UILabel>().text = "supportedRenderTargetCount : " + SystemInfo.supportedRenderTargetCount.ToString();

        pChild = SysInfo.transform.FindChild("deviceUniqueIdentifier");
        pChild.gameObject.GetComponent<UILabel>().text = "deviceUniqueIdentifier : " + SystemInfo.deviceUniqueIdentifier;

        pChild = SysInfo.transform.FindChild("deviceName");
        pChild.gameObject.GetComponent<UILabel>().text = "deviceName : " + SystemInfo.deviceName;

        pChild = SysInfo.transform.FindChild("deviceModel");
        pChild.gameObject.GetComponent<UILabel>().text = "deviceModel : " + SystemInfo.deviceModel;

        pChild = SysInfo.transform.FindChild("supportsAccelerometer");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsAccelerometer : " + SystemInfo.supportsAccelerometer.ToString();

        pChild = SysInfo.transform.FindChild("supportsGyroscope");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsGyroscope : " + SystemInfo.supportsGyroscope.ToString();

        pChild = SysInfo.transform.FindChild("supportsLocationService");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsLocationService : " + SystemInfo.supportsLocationService.ToString();

        pChild = SysInfo.transform.FindChild("supportsVibration");
        pChild.gameObject.GetComponent<UILabel>().text = "supportsVibration : " + SystemInfo.supportsVibration.ToString();

        pChild = SysInfo.transform.FindChild("deviceType");
        pChild.gameObject.GetComponent<UILabel>().text = "deviceType : " + SystemInfo.deviceType.ToString();
	}
}

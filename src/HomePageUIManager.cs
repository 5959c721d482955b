/*
 * Fills the home page's user name, best score and ship icon from Global.PlayerInfo each time the
 * component is enabled, and exposes a singleton through Get that is found in the scene or created
 * on demand.
 */
using UnityEngine;

public class HomePageUIManager : MonoBehaviour {

	public GameObject RankingPanel;
    public GameObject HangerPanel;
    public Plane3D plane3D;

    public UISprite Sprite_UserIcon;
    public UILabel Label_UserName;
    public UILabel Label_UserScore;

    private static HomePageUIManager instance = null;
    /// <summary>
    /// Looks for an existing component in the scene first and only builds a new GameObject named
    /// HomePageUIManager when none is found; the result is cached for later calls.
    /// </summary>
    public static HomePageUIManager Get
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(HomePageUIManager)) as HomePageUIManager;
                if (null == instance)
                {
                    GameObject container = new GameObject("HomePageUIManager");
                    instance = container.AddComponent(typeof(HomePageUIManager)) as HomePageUIManager;
                }
            }
            return instance;
        }
    }

	void Awake () 
	{
	
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{

    }

    void OnEnable()
    {
        SetInfo();
    }

    /// <summary>
    /// Each UI reference is optional and skipped when unassigned; the score is read through
    /// GetSafty and comma-formatted, and the icon is set only when a current main ship exists.
    /// </summary>
    void SetInfo()
    {
        PlayerInfo player = Global.PlayerInfo;
        if (null != Label_UserName)
        {
            Label_UserName.text = player.UserID;
        }
        if (null != Label_UserScore)
        {
            Label_UserScore.text = Global.UtilFunction.AddComaString(player.playerBestContinueInfo.score.GetSafty());
        }
        if (null != Sprite_UserIcon && null != player.CurrentMainShip)
        {
            Sprite_UserIcon.spriteName = player.CurrentMainShip.Detail.Icon_Resource;
        }
    }
}

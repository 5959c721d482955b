/*
 * Runs the story-mode stage map and the picture-and-text intro that plays before a stage starts.
 * Awake binds 31 stage nodes found by name. Start, and any later Global.m_StageAwardUpdated flag,
 * reloads star counts and scrolls the draggable panel to the furthest stage reached. Every frame
 * Update refreshes each node's passed, current and locked state, and while m_bEnabled is set it
 * steps the intro state machine held in m_eCGShowStage. A stage click fills the info box, then
 * either shows a capability hint or lays out up to six sprites for the intro. Skip clicks advance
 * m_nCurCGActionIDX, and after the last fade the warp into the selected stage begins with a
 * computed hurt ratio.
 */
using UnityEngine;

public class storyintroctrl : MonoBehaviour {

	/// <summary>
	/// Set when an intro is started and cleared when the state machine reaches its final state;
	/// while set, StartPlayCG only speeds up the typewriter instead of restarting the intro.
	/// </summary>
	public bool m_bStart = false;
	/// <summary>
	/// Gates UpdateCurStoryAction in Update; set by InitCGIntroByStoryIDX and cleared in the
	/// start-game state, so the state machine only runs while an intro is in progress.
	/// </summary>
	public bool m_bEnabled = false;

	/// <summary>
	/// Six reusable intro picture slots; every layout in InitCGIntroByStoryIDX fills indices 0 to
	/// m_nCurCGSum - 1 and never more than six, matching the upper bound of 6 checked in
	/// DoSkipToNext.
	/// </summary>
	public UISprite[] m_UISprite  =new UISprite[6];

 
	public UISprite m_FirstStageTeacherSprite;								//新手页面的老师
	public UILabel m_TextIntroObj;
	public UISprite m_uiBlackBG;							//黑色背景

	public UIDraggablePanel m_pUIDraggablePanel;

	public TypewriterEffect  m_TypewriterEffect;

	/// <summary>
	/// Vertical offset added to every bottom-anchored picture so it sits above the dialogue text
	/// area; with a value of 200, a bottom pivot lands at y = -540 + 200 = -340.
	/// </summary>
	public float m_TextShowRegionHeight = 0f;

	public int m_nCurCGActionIDX = 0;			//当前CG动作（说话）  播放的序号
	public int m_nCurCGSum = 0;					//当前CG动作（说话）  总数

	/// <summary>
	/// Star count per stage, indexed by stage number minus one, copied from and back to
	/// Global.PlayerInfo by LoadInfo and SaveInfo; a negative entry makes OnStoryClick show the
	/// first-pass crystal award and disable the CG skip button.
	/// </summary>
	public int    []           m_nStoryGotStars = new int[31];
	/// <summary>
	/// Scene objects named story01 to story31, bound in Awake; their names are matched against
	/// clicks in OnStoryClick and their local y positions drive the panel scrolling.
	/// </summary>
	public GameObject		[]m_StoryObjNode = new GameObject[31];
	public StoryCGInfoNode  []m_StoryCGInfoNode = new StoryCGInfoNode[31];
	/// <summary>
	/// Per-stage controller taken from each node's Cube_1 child; an entry may stay null, and
	/// UpdateCurrentStageInfo skips null entries.
	/// </summary>
	public follow			[]m_followCtrl = new follow[31];

	/// <summary>
	/// Zero-based index of the stage whose intro is playing, set by InitCGIntroByStoryIDX and used
	/// to fetch each line of dialogue; it is -1 until the first intro.
	/// </summary>
	public int					m_nSelectedStoryIdx = -1;
	/// <summary>
	/// Action index at which the intro starts a new page: when m_nCurCGActionIDX reaches it, every
	/// earlier picture is hidden. The layouts set it to 2, 3 or -1, and -1 never matches, so those
	/// intros keep all pictures on one page.
	/// </summary>
	public int					m_nCGTrunPageidx = 3;

	/// <summary>
	/// One-based stage number chosen on the map; StartCG, the battle-strength lookups and
	/// OnWarpStart all subtract or pass it directly, so it must stay between 1 and 31.
	/// </summary>
	public int					m_CurrentStoryStage = 1;							//当前通关的最后一关

	public UIWidget				m_CurWidgets;
	/// <summary>
	/// Elapsed seconds used by the intro states; it is reset when a skip is clicked, and from there
	/// it drives the one-second black background fade.
	/// </summary>
	public float				m_fTime = 0f;

	/// <summary>
	/// Current step of the intro state machine that UpdateCurStoryAction advances once per frame.
	/// </summary>
	public eCGShowStage			m_eCGShowStage;

	
	/// <summary>
	/// Enabled while pictures are being shown and disabled once the last picture has been passed or
	/// when a stage has no intro.
	/// </summary>
	public UIButton				m_QuickSkipScreenTrapper;

	public StoryInfoMsgBox      m_StoryInfoMsgBox;

	public GameObject           m_pCGShowPanel;
	public GameObject           m_pHandarPanelObj;
    /// <summary>
    /// Panel offset applied by the last MoveToSpecialStoryNode call, stored as the target node's
    /// local y; the next call first moves back by this amount so moves do not pile up.
    /// </summary>
    public float				m_fDragPanelOldPosY;

    public SyncBG               m_SyncBG = null;

    public TopMenuEvent         TopMenu = null;

    public EventStartAndReady   m_EventStartAndReady = null;

    public SelectModeLevel      m_SelectModeLevel = null;

    public Event_OpenFavorPanel m_Event_OpenFavorPanel = null;
    /// <summary>
    /// When true, OnReturnHangar does nothing; ContinueStoryStart sets it, and ShowSelectStageUI
    /// sets it to the inverse of the map's visibility.
    /// </summary>
    public bool                 m_bInStorePanel = false;

    public UISprite             m_UILoadingSprite = null;
    public  UIButton            m_BtnSkipCG = null;

    public int                       m_CurrentStoryStageMax = 1;//跳转到当前故事的点的线性序号 + 1
    public CapabilityIncreasePanel m_CapabilityIncreasePanel_Hint;//玩法提示面板

    public float               m_fWaittingTime;
    public UILabel              m_SkipNextText = null;

    public UpgradeTutCtrl m_UpgradeTutCtrl;

    public GameObject PanelIntoBG = null;								//入场背景
    public GameObject IntoArrowLeft = null;								//入场背景 左指示
    public GameObject IntoArrowRight = null;							//入场背景 右指示

    public GameObject BtnSkipPanel = null;								//入场背景 跳过按钮

    /// <summary>
    /// Rebuilds the map after load or after a stage result. It takes the highest passed stage from
    /// the player data, pulls the star counts, and, when the last stage was not won and the upgrade
    /// tutorial is done, reselects that stage and opens the silver package. It then scrolls the
    /// panel to that stage. The scroll runs last so it uses the updated m_CurrentStoryStageMax.
    /// </summary>
    void RefreshStageAwardStar()
    {
        m_CapabilityIncreasePanel_Hint.gameObject.SetActive(false);
        m_UILoadingSprite.gameObject.SetActive(false);

        // Takes the reached stage from the saved player data; UpdateCurrentStageInfo and both
        // scroll methods all read this value.
        m_CurrentStoryStageMax = Global.PlayerInfo.nPassMaxStoryStageID;
        m_bInStorePanel = false;

        // Stars must be loaded before the map is redrawn, because UpdateCurrentStageInfo pushes
        // m_nStoryGotStars into every node each frame.
        LoadInfo();

        m_pHandarPanelObj.SetActive(false);
        
        // Only after a stage that was not won, and only once the upgrade tutorial is complete,
        // does the selection jump back to the furthest stage and the silver package prompt open.
        if ((0 == Global.PlayerInfo.m_bWinPassOnLastStage) && Global.PlayerInfo.isCompUpgradeTutorial)
        {
            m_CurrentStoryStage = m_CurrentStoryStageMax;
            PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Silver, false, true);
        }

        MoveToSpecialStoryNode();
    }

	/// <summary>
	/// Binds all 31 stage nodes before Start runs RefreshStageAwardStar, which needs m_StoryObjNode
	/// filled in order to scroll.
	/// </summary>
	void Awake()
	{
		m_nStoryGotStars = new int[31];
        // Allocated here, ahead of its declaration near the end of the class, so the second loop
        // below can fill it.
        m_fRelativePosY = new float[31];

		for( var i = 0; i < 31; i ++ )
		{
			var sStoryStageName = string.Empty;
			// Zero-pads single-digit stage numbers: i = 8 gives story09 and i = 9 gives story10,
			// so the scene objects must follow that exact naming.
			if( i < 9 )
			{
				sStoryStageName = string.Format("story0{0}", i + 1 );
			}
			else
			{
				sStoryStageName = string.Format("story{0}", i + 1 );
			}

			// A missing node makes the GetComponent call on the next line fail, so all 31 named
			// objects must exist in the scene.
			m_StoryObjNode[i] = GameObject.Find( sStoryStageName );

			m_StoryCGInfoNode[i] = m_StoryObjNode[i].GetComponent<StoryCGInfoNode>();

			var objCube1 = m_StoryObjNode[i].transform.Find("Cube_1");

            var cubeObject = objCube1.gameObject;
            if (null != cubeObject)
            {
                m_followCtrl[i] = cubeObject.GetComponent<follow>();
            }

            // Publishes every stage's enemy battle value to the shared player data at startup,
            // indexed the same way as the stage arrays.
            Global.PlayerInfo.fStageFlightNum[i] = m_StoryCGInfoNode[i].m_EnemyBattleVol;
		}

        // Runs as a separate pass after every node is bound, storing each node's negated local y.
        for (int i = 0; i < 31; i++)
        {
            var vNodePos = m_StoryObjNode[i].transform.localPosition;

            m_fRelativePosY[i] = -vNodePos.y;
        }

        // Starts with no recorded offset, so the first MoveToSpecialStoryNode undo step moves the
        // panel by zero.
        m_fDragPanelOldPosY = 0.0f;
	}

	// Use this for initialization
	void Start () {

        RefreshStageAwardStar();
	}

	/// <summary>
	/// Scrolls the stage panel so the furthest reached stage is in view. It first moves by the
	/// stored offset to undo the previous scroll, then moves by the negated local y of the target
	/// node. It records that y and shifts the background stars by the change. For example, if the
	/// old offset is 0 and the node sits at y = -200, the panel moves by 0 and then by +200, the
	/// offset becomes -200, and the stars move by -200.
	/// </summary>
	public void MoveToSpecialStoryNode()
	{
        int nTabIdx = m_CurrentStoryStageMax - 1;
		// With no stage passed, m_CurrentStoryStageMax is 0 and the index becomes -1. It is forced
		// to 0, the first stage, so the array index stays valid.
		if( nTabIdx < 0 )
		{
			nTabIdx = 0;
		}

         var vAnchorColliderPos = m_StoryObjNode[nTabIdx].transform.localPosition;
         var vLastTargetPos = m_fDragPanelOldPosY;
        var vRelativePos = new Vector3(0, m_fDragPanelOldPosY, 0);
        m_pUIDraggablePanel.MoveRelative(vRelativePos);
        vRelativePos.y = -vAnchorColliderPos.y;

        m_pUIDraggablePanel.MoveRelative(vRelativePos);

        m_fDragPanelOldPosY = -vRelativePos.y;

        // Passes new offset minus old offset, so the background stars move in step with the panel
        // instead of being placed absolutely.
        m_SyncBG.MoveStarsRelative(-(vLastTargetPos - m_fDragPanelOldPosY));
	}

	/// <summary>
	/// Scrolls by the negated y of the furthest reached node without first undoing an earlier move,
	/// and without updating m_fDragPanelOldPosY or the background stars. A later
	/// MoveToSpecialStoryNode therefore does not cancel this move.
	/// </summary>
	public void MoveToSpecialStoryNodeByRelative()
	{
        int nTabIdx = Mathf.Max(m_CurrentStoryStageMax - 1, 0);
		
		Vector3 vNodePos = m_StoryObjNode[nTabIdx].transform.localPosition;
		Vector3  rel = new Vector3(0, -vNodePos.y, 0f);
		m_pUIDraggablePanel.MoveRelative(rel);
	}
	
	/// <summary>
	/// Pushes progress to every stage node each frame. Stages 1 to m_CurrentStoryStageMax are
	/// marked passed with their collider enabled. The stage equal to that value is flagged as both
	/// current and maximum. Every later stage has its collider disabled, is marked not passed and
	/// is unchecked. For example, with a maximum of 5, indices 0 to 3 are passed, index 4 is
	/// passed, current and maximum, and indices 5 to 30 are locked. With a maximum of 0, every
	/// stage is locked and none is current.
	/// </summary>
	public void UpdateCurrentStageInfo()
    {
        
        for (int i = 0; i < 31; i++)
        {
            if (null == m_followCtrl[i])
            {
                continue;
            }
            // Nodes whose controller has not finished its own setup are skipped and picked up on a
            // later frame, because this runs every Update.
            if (false == m_followCtrl[i].m_bInitOK)
            {
                continue;
            }
            m_followCtrl[i].SetStoryStagePassGotStarNum(m_nStoryGotStars[i]);
            
            if (i + 1 <= m_CurrentStoryStageMax)
            {
                m_followCtrl[i].m_CB.collider.enabled = true;
                m_followCtrl[i].SetStoryStagePassed(true);

                if (i + 1 == m_CurrentStoryStageMax)
                {
                    m_followCtrl[i].m_bIsMaxStage = true;
                }
                else
                {
                    m_followCtrl[i].m_bIsMaxStage = false;
                }
            }
            else
            {
                m_followCtrl[i].m_CB.collider.enabled = false;
                m_followCtrl[i].SetStoryStagePassed(false);

                if (i != 31)
                {
                    m_followCtrl[i].m_bIsMaxStage = false;
                }
            }

            if (i + 1 == m_CurrentStoryStageMax)
            {
                m_followCtrl[i].SetIsCurrentStage(true);
            }
            else
            {
                m_followCtrl[i].SetIsCurrentStage(false);
            }

            // Sets the collider a second time with the same rule as above, and unchecks every
            // stage beyond the reached one, so a selection on a locked stage is cleared.
            if (i + 1 > m_CurrentStoryStageMax)
            {
                m_followCtrl[i].m_CB.collider.enabled = false;

                if (i + 1 != m_CurrentStoryStageMax)
                {
                    m_followCtrl[i].m_CB.isChecked = false;
                }
            }
            else
            {
                m_followCtrl[i].m_CB.collider.enabled = true;
            }
        }
	}

	public void Reset()
	{
		m_bStart = false;
	}

	/// <summary>
	/// Prepares the intro for stage index nStoryIdx and leaves the state machine ready for the
	/// first picture. A stage with no story skips every picture and goes straight to the fade-out
	/// path. Other stages get their pictures laid out by the second switch. Each picture takes an
	/// atlas and a sprite name from the stage's StoryCGInfoNode. It gets a corner pivot on a 720 by
	/// 1080 frame centred at the origin and a scale equal to the sprite's pixel size. The layout
	/// also sets how many pictures there are (m_nCurCGSum) and where a page turn happens
	/// (m_nCGTrunPageidx).
	/// </summary>
	public void InitCGIntroByStoryIDX( int nStoryIdx )
	{
		var nIDX = 0;

		m_nSelectedStoryIdx = nStoryIdx;

		// The black backdrop starts fully opaque; the BlackBGFadeOut state later ramps it down to
		// 0.
		m_uiBlackBG.alpha = 1;

		float BGW = 720;
		float BGH = 1080;
   
		var vWindowPos = new Vector3(0.0f, 0.0f, 0.0f);

        PanelIntoBG.SetActive(true);
        BtnSkipPanel.SetActive(true);

		switch( m_StoryCGInfoNode[nStoryIdx].m_eStoryApearWay )
		{
			// Hides as many pictures as the previous intro used, since m_nCurCGSum has not been
			// set for this stage yet.
			case eStoryApearWay.eStoryApearWay_nostory:

				for(int i = 0; i < m_nCurCGSum;i ++)
				{
					m_UISprite[i].alpha = 0;
				}
            
                PanelIntoBG.SetActive(false);
                BtnSkipPanel.SetActive(false);

			    m_TextIntroObj.alpha = 0;
				m_nCurCGActionIDX = 0;
				m_fTime = 0.0f;

            m_UILoadingSprite.gameObject.SetActive(true);
            
			    m_bEnabled = true;

			    m_QuickSkipScreenTrapper.enabled = true;

			    m_pCGShowPanel.SetActive(true);

                // Jumps directly into the fade-out chain, so a stage without a story reaches the
                // start-game state within a few frames.
                m_eCGShowStage = eCGShowStage.eCGShowStage_CG_AllFadeOut_Waitting;
            
                m_QuickSkipScreenTrapper.enabled = false;

			return;
			
			default:
				break;
		}
		
		// Any appear-way value not listed below leaves the pictures, m_nCurCGSum and
		// m_nCGTrunPageidx as they were after the previous call.
		switch( m_StoryCGInfoNode[nStoryIdx].m_eStoryApearWay )
		{
			case eStoryApearWay.eStoryApearWay_12_3:
			
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				// A top-left pivot placed at (-360, 540) pins the picture to the frame's top-left
				// corner. The other corners follow the same pattern, with ±360 for x, +540 for the
				// top and -540 + m_TextShowRegionHeight for the bottom.
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				// The scale is set to the atlas sprite's outer pixel width and height, so the
				// picture shows at its native size; the same lookup is repeated for every slot
				// below.
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				// Three pictures on a single page: -1 never equals an action index, so
				// DoSkipToNext never clears a page.
				m_nCurCGSum = 3;

				m_nCGTrunPageidx = -1;
				
			break;
			case eStoryApearWay.eStoryApearWay_1_23:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];

				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				m_nCurCGSum = 3;

                m_nCGTrunPageidx = -1;
				break;
			case eStoryApearWay.eStoryApearWay_1_2:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				m_nCurCGSum = 2;

                m_nCGTrunPageidx = -1;
				break;
			case eStoryApearWay.eStoryApearWay_1_23__45_6:

				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				

				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				

				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 3;
                // Pictures 4 to 6 come from the stage's second atlas, m_UIAtlas_456, and not from
                // m_UIAtlas.
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 4;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 5;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				// When the action index reaches 3, pictures 0 to 2 are hidden, so pictures 3 to 5
				// form a second page.
				m_nCGTrunPageidx = 3;
				m_nCurCGSum = 6;
				break;


			case eStoryApearWay.eStoryApearWay_12_3__4_56:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 3;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 4;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 5;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				m_nCGTrunPageidx = 3;
				m_nCurCGSum = 6;
				break;
			case eStoryApearWay.eStoryApearWay_1_2__3_4:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 3;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
			
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				// Two pages of two: reaching action 2 hides pictures 0 and 1 before picture 2
				// appears.
				m_nCGTrunPageidx = 2;
				m_nCurCGSum = 4;
				break;
				
			case eStoryApearWay.eStoryApearWay_1_23__4_5:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				
				nIDX = 3;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				
				nIDX = 4;
                m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_456;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;

				// Five pictures: the first page holds 0 to 2, and reaching action 3 clears it for
				// pictures 3 and 4.
				m_nCGTrunPageidx = 3;
				m_nCurCGSum = 5;
				break;
				
			// Dialogue layout: both pictures use the bottom-right anchor and the second dialogue
			// atlas, so the second one is drawn at the same spot as the first.
			case eStoryApearWay.eStoryApearWay_1_2_dialog:
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog2;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog2;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				m_nCGTrunPageidx = -1;
				m_nCurCGSum = 2;
				break;
				
			case eStoryApearWay.eStoryApearWay_1_2_3_4_dialog:
				
				nIDX = 0;

				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog1;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;

                // Dialogue pictures in this layout are drawn 1.6 times their sprite size; a 300 by
                // 200 sprite gets a scale of 480 by 320.
                vWindowPos.x *= 1.6f;
                vWindowPos.y *= 1.6f;

				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;

				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog2;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;

                vWindowPos.x *= 1.6f;
                vWindowPos.y *= 1.6f;

				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				
				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog3;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomLeft;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 - ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;

                vWindowPos.x *= 1.6f;
                vWindowPos.y *= 1.6f;

				m_UISprite[nIDX].transform.localScale = vWindowPos;

				
				nIDX = 3;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog4;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.BottomRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 - ( BGH / 2 ) + m_TextShowRegionHeight;
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;

                vWindowPos.x *= 1.6f;
                vWindowPos.y *= 1.6f;

				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				m_nCGTrunPageidx = 2;
				m_nCurCGSum = 4;
				break;

			// The tutorial dialogue variant anchors all four pictures at the top-right corner at
			// native size, with a page turn at action 2.
			case eStoryApearWay.eStoryApearWay_1_2_3_4_dialog_tut:
				
				nIDX = 0;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog1;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				nIDX = 1;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog2;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				
				nIDX = 2;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog3;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				
				nIDX = 3;
				m_UISprite[nIDX].atlas = m_StoryCGInfoNode[nStoryIdx].m_UIAtlas_dialog4;
				m_UISprite[nIDX].spriteName = m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX];
				
				m_UISprite[nIDX].pivot = UIWidget.Pivot.TopRight;
				
				vWindowPos = m_UISprite[nIDX].transform.localPosition;
				vWindowPos.x = 0 + ( BGW / 2 );
				vWindowPos.y = 0 + ( BGH / 2 );
				
				m_UISprite[nIDX].transform.localPosition = vWindowPos;
				
				vWindowPos = m_UISprite[nIDX].transform.localScale;
				vWindowPos.x = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.width;
				vWindowPos.y = m_UISprite[nIDX].atlas.GetSprite( m_StoryCGInfoNode[nStoryIdx].m_CG_SpriteName[nIDX] ).outer.height;
				m_UISprite[nIDX].transform.localScale = vWindowPos;
				
				m_nCGTrunPageidx = 2;
				m_nCurCGSum = 4;
				break;

		}

		// Every picture starts hidden; the CGShow state reveals them one at a time as
		// m_nCurCGActionIDX advances.
		for (int i = 0; i < m_nCurCGSum; i++)
        {
            m_UISprite[i].alpha = 0f;
        }

        // Only the first stage (index 0) shows the teacher sprite, and the skip text is cleared in
        // both branches.
        if (m_nSelectedStoryIdx + 1 == 1)
        {
            m_SkipNextText.text = string.Empty;

            m_FirstStageTeacherSprite.gameObject.SetActive(true);//首战教官
        }
        else
        {
            m_FirstStageTeacherSprite.gameObject.SetActive(false);//首战教官

            m_SkipNextText.text = string.Empty;
        }
		m_TextIntroObj.alpha = 0;

		m_nCurCGActionIDX = 0;
		m_fTime = 0.0f;

		// On the next Update, CGShow reveals picture 0 and starts typing its line of dialogue.
		m_eCGShowStage = eCGShowStage.eCGShowStage_CGShow;

		m_bEnabled = true;
		m_QuickSkipScreenTrapper.enabled = true;

		m_pCGShowPanel.SetActive(true);
	}
	
	/// <summary>
	/// Starts the intro for stage index nidx, or, if an intro is already running, raises the
	/// typewriter to 80 characters per second so the current line finishes faster.
	/// </summary>
	public void StartPlayCG(int nidx)
	{
		if( false == m_bStart )
		{
			m_bStart = true;
			InitCGIntroByStoryIDX( nidx );
		}
		else														//如果正在播放  跳过剧情
		{
			m_TypewriterEffect.charsPerSecond = 80;
		}
	}

    /// <summary>
    /// From stage 2 on, asks the package manager about the VIP package first; if that call returns
    /// true, the VIP call with both flags false is made and no intro plays. Otherwise the intro
    /// plays. The &amp;&amp; means stage 1 never queries the package manager.
    /// </summary>
    public void StartCurrentStageCG_Play()
    {
        if( m_CurrentStoryStage >1&&PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Vip, true, false))
        {
            PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Vip, false, false);
        }
        else
        {
            StartCG();
        }
        
    }

	/// <summary>
	/// Plays the intro of the selected map stage, converting the one-based m_CurrentStoryStage to a
	/// zero-based index; it sets m_bStart directly, so it restarts even during a running intro.
	/// </summary>
	public void StartCG()
	{
        m_bStart = true;
        InitCGIntroByStoryIDX(m_CurrentStoryStage - 1);
	}

	public void OnStoryPress()
	{
        // Plays the intro of the furthest reached stage, clamped to index 0 when nothing has been
        // passed; this uses m_CurrentStoryStageMax and not the stage chosen on the map.
        StartPlayCG(Mathf.Max(m_CurrentStoryStageMax-1, 0));
	}

    /// <summary>
    /// Moves to the next picture once a skip has advanced m_nCurCGActionIDX. It hides the picture
    /// just left, and on a page-turn index it also hides every picture of the finished page. It
    /// then hands control to CGShow. For example, in a layout with a page turn at 3, reaching index
    /// 3 hides pictures 2 and then 0 to 2 before picture 3 appears.
    /// </summary>
    public void DoSkipToNext()
    {
            m_fWaittingTime = 0f;

            // The bounds keep idx - 1 inside the six picture slots; at index 0 there is no
            // previous picture to hide.
            if (m_nCurCGActionIDX < 6 && m_nCurCGActionIDX >= 1)
            {
                m_UISprite[m_nCurCGActionIDX - 1].alpha = 0;		//CG开始消散
            }

            if (m_nCurCGActionIDX == m_nCGTrunPageidx)
            {
                for (int x = 0; x < m_nCGTrunPageidx; x++)
                {
                    m_UISprite[x].alpha = 0;
                }
            }

            m_eCGShowStage = eCGShowStage.eCGShowStage_CGShow;//直接进入下一张CG
    }

	/// <summary>
	/// Steps the intro state machine by one state per frame. CGShow reveals a picture and its
	/// words, then ShowWord waits until OnSkipCGClick moves things on. Skips go through Waitting
	/// and DoSkipToNext back to CGShow. After the last picture, the chain runs AllFadeOut_Waitting,
	/// AllFadeOut, ShowFinish, BlackBGFadeOut and ShowStartGame, which launches the stage.
	/// </summary>
	public void UpdateCurStoryAction()
	{
		switch( m_eCGShowStage )
		{
            case eCGShowStage.eCGShowStage_Waitting:

                m_fWaittingTime += Time.deltaTime;
                m_fWaittingTime = 0f;

                DoSkipToNext();
            break;

            // Same hide logic as DoSkipToNext, but it continues into the fade-out chain and does
            // not show another picture.
            case eCGShowStage.eCGShowStage_CG_AllFadeOut_Waitting:

            m_fWaittingTime += Time.deltaTime;
            m_fWaittingTime = 0f;

            if (m_nCurCGActionIDX < 6 && m_nCurCGActionIDX >= 1)
            {
                m_UISprite[m_nCurCGActionIDX - 1].alpha = 0;		//CG开始消散
            }

            if (m_nCurCGActionIDX == m_nCGTrunPageidx)
            {
                for (int x = 0; x < m_nCGTrunPageidx; x++)
                {
                    m_UISprite[x].alpha = 0;
                }
            }

            m_eCGShowStage = eCGShowStage.eCGShowStage_CG_AllFadeOut;//直接进入CG消失状态
            break;
            
            case eCGShowStage.eCGShowStage_CGShow:
				m_fTime += Time.deltaTime;

				// Index m_nCurCGActionIDX must stay below m_nCurCGSum here; OnSkipCGClick leaves
				// this state once the index reaches the count.
				m_UISprite[ m_nCurCGActionIDX ].alpha = 1;		//CG开始显示

                var vPos = PanelIntoBG.transform.localPosition;

                // The intro background alternates sides: even actions move it to x = 100 with the
                // left arrow shown, and odd actions move it to x = -100 with the right arrow
                // shown.
                if (m_nCurCGActionIDX % 2 == 0)
                {
                    vPos.x = 100;

                    IntoArrowLeft.SetActive(true);
                    IntoArrowRight.SetActive(false);
                }
                else
                {
                    vPos.x = -100;

                    IntoArrowLeft.SetActive(false);
                    IntoArrowRight.SetActive(true);
                }
                PanelIntoBG.transform.localPosition = vPos;

				m_TextIntroObj.alpha = 1;
				//对话框动态展示
				m_TypewriterEffect.isPanelClick = true;

				// The words come from the stage whose intro was set up, m_nSelectedStoryIdx, with
				// one entry per action index.
				m_TypewriterEffect.SetText(m_StoryCGInfoNode[m_nSelectedStoryIdx].m_sCGWords[m_nCurCGActionIDX]);

				m_eCGShowStage = eCGShowStage.eCGShowStage_CG_ShowWord;
			break;

			// This state makes no change; only OnSkipCGClick moves the machine on from here.
			case eCGShowStage.eCGShowStage_CG_ShowWord:
				//NOTHING  wait for changing
			break;


			case eCGShowStage.eCGShowStage_CG_AllFadeOut:
				
				m_fTime += Time.deltaTime;

				for (int i = 0; i < m_nCurCGSum; i++)
                {
                    m_UISprite[i].alpha = 0;		//cg消失
                }

				m_TextIntroObj.alpha = 0;//对话永久消失

				m_eCGShowStage = eCGShowStage.eCGShowStage_CG_ShowFinish;
			break;

			case eCGShowStage.eCGShowStage_CG_ShowFinish:
				m_TextIntroObj.alpha = 0;
                m_TextIntroObj.text = string.Empty;
				
				m_eCGShowStage = eCGShowStage.eCGShowStage_CG_BlackBGFadeOut;
			break;

			// The backdrop alpha falls linearly over one second: at m_fTime = 0.25 it is 0.75.
			// Once the time passes 1.0 the alpha is forced to 0 and the game start follows.
			case eCGShowStage.eCGShowStage_CG_BlackBGFadeOut:
				
				m_fTime += Time.deltaTime;
				//逐渐递减到0
				if (m_fTime > 1.0f)
				{
					m_uiBlackBG.alpha = 0;
					m_eCGShowStage = eCGShowStage.eCGShowStage_CG_ShowStartGame;
				}
				else
				{
					m_uiBlackBG.alpha = (1.0f - m_fTime);
				}
			break;

			case eCGShowStage.eCGShowStage_CG_ShowStartGame:
				//正式进入游戏
				
				m_bEnabled = false;
				m_bStart = false;
				
				m_fTime = 0.0f;

				m_uiBlackBG.alpha = 0;

                    m_fTime = 0.0f;
                    m_pCGShowPanel.SetActive(false);
					            
                    SetupDataInfo.Get.ModeLevel = 1;
                if (m_EventStartAndReady.StartEvent())
                {
                        if (null != TopMenu)
                        {
                            TopMenu.SetCurrentPanel(TopMenuEvent.TopMenuPanelType.Panel_StoryMode);
                        }
                        
                        Global.PlayerInfo.m_PlayerReliveTimes = 0;

                        // A bomb or slow-time item count of 0 or less makes the player data set up
                        // the matching default item before the stage.
                        var bombItemCount = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.BombOn);

                        if (bombItemCount <= 0)
                        {
                            Global.PlayerInfo.InitBom();
                        }

                        var slowTimeItemCount = Global.PlayerInfo.Inventory.FindStoreItemDataQuality(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.SlowTime);

	                if (slowTimeItemCount <= 0)
	                {
		                Global.PlayerInfo.InitAirBom();
	                }

                        // Reads the enemy battle value of the map-selected stage
                        // (m_CurrentStoryStage), which can differ from the stage whose intro just
                        // played.
                        var enemyBattleVol = m_StoryCGInfoNode[m_CurrentStoryStage - 1].m_EnemyBattleVol;
                        
                        float fCapability = Global.PlayerInfo.GetCurrentShipsATK();

                        Global.PlayerInfo.fHurtRatio = 1.0f;

                        var fGap = Mathf.Abs(fCapability - enemyBattleVol);

                        // Sets a hurt ratio from the strength gap. When weaker by 100 or more, the
                        // ratio is 1 - gap / 100 × 0.05, with a floor of 0.2: a gap of 500 gives
                        // 0.75, and a gap of 1600 or more gives 0.2. When stronger by 2000 or
                        // more, it is 1 - gap / 1000 × 0.05, with a floor of 0.4: a gap of 3000
                        // gives 0.85. Smaller gaps keep 1.0.
                        if (fCapability < enemyBattleVol)
                        {
                            if (fGap >= 100.0f)
                            {
                                var fRatio = 1.0f - (fGap / 100) * 0.05f;
                                if (fRatio < 0.2f)
                                {
                                    fRatio = 0.2f;
                                }
                                Global.PlayerInfo.fHurtRatio = fRatio;
                            }
                        }
                        else
                        {
                            if (fGap >= 2000.0f)
                            {
                                var fRatio = 1.0f - (fGap / 1000) * 0.05f;
                                if (fRatio < 0.4f)
                                {
                                    fRatio = 0.4f;
                                }
                                Global.PlayerInfo.fHurtRatio = fRatio;
                            }
                        }

                    // Starts the warp only when StartEvent returned true, passing the one-based
                    // stage number.
                    m_SelectModeLevel.OnWarpStart(m_CurrentStoryStage);
                }
			break;
		}
	}

	// Update is called once per frame
	void Update () {
        if (Global.m_StageAwardUpdated)
        {
            Global.m_StageAwardUpdated = false;
            RefreshStageAwardStar();

            if (1 == Global.PlayerInfo.m_bWinPassOnLastStage)
            {
                Global.ActivityManager.PlayGameUpgrade();
            }
        }

		UpdateCurrentStageInfo();

		if( false == m_bEnabled )
		{
			return;
		}

		UpdateCurStoryAction();
	}

	public void TextTypeFinished()
	{
	}

    /// <summary>
    /// Negated local y of each stage node, filled in Awake and indexed by stage number minus one.
    /// </summary>
    public float[] m_fRelativePosY = new float[31];

    /// <summary>
    /// Resolves the clicked stage by matching the parent's name against the 31 node names; if none
    /// matches, the previous m_CurrentStoryStage stays in use. It fills the info box, enables the
    /// CG skip button only when the stage has a star count of 0 or more, and then goes straight on
    /// to OnStoryMsgBoxPressed.
    /// </summary>
    public void OnStoryClick(GameObject obj)
    {
        Debug.Log("checkbox name = " + obj.gameObject.transform.parent.name);

        m_pHandarPanelObj.SetActive(false);
        
        for( var i = 0; i < 31; i++)
        {

            if (m_StoryObjNode[i].name == obj.gameObject.transform.parent.name)
            {
                m_CurrentStoryStage = i + 1;
                break;
            }
        }

        var stInfoNode = m_StoryCGInfoNode[m_CurrentStoryStage - 1];

        m_StoryInfoMsgBox.SetStoryDescPicName(stInfoNode.m_BossSpriteName);
        m_StoryInfoMsgBox.SetStoryDescr(stInfoNode.m_Describ);
        m_StoryInfoMsgBox.SetStoryEnemyDesc(stInfoNode.m_EnemyBattleVol);
        m_StoryInfoMsgBox.SetStoryStoryOurMessage(Global.PlayerInfo.GetCurrentShipsATK());

        var szAward = string.Empty;
        // A negative star count shows the first-pass crystal award and disables the skip button;
        // any other count leaves the award text empty.
        if (m_nStoryGotStars[m_CurrentStoryStage - 1] >= 0)
        {
            m_BtnSkipCG.enabled = true;
        }
        else
        {
            szAward = string.Format(" {0} ", stInfoNode.m_nFirstPassAwardCrytal);
            m_BtnSkipCG.enabled = false;
        }
        m_StoryInfoMsgBox.SetStoryFirstPassAwardCrytal(szAward);

        // Builds the title by putting the one-based stage number into a fixed format string.
        var szStageTitle = string.Format("第 {0} 关", m_CurrentStoryStage);
        m_StoryInfoMsgBox.SetStoryTitleDescr(szStageTitle);

        OnStoryMsgBoxPressed();
    }

    /// <summary>
    /// Advances to the next picture, with m_nCurCGSum as the ceiling. With three pictures, clicks
    /// take the index 0→1 and 1→2, each through the Waitting state. The click that reaches 3 equals
    /// the count, so it starts the fade-out, disables skipping and hides the intro background and
    /// skip panel. Further clicks stay at 3 and repeat that branch.
    /// </summary>
    public void OnSkipCGClick()
    {
        if (m_nCurCGActionIDX + 1 <= m_nCurCGSum)
        {
            m_nCurCGActionIDX++;
        }
        else
        {
            m_nCurCGActionIDX = m_nCurCGSum;
        }

        m_fTime = 0f;

        if (m_nCurCGActionIDX == m_nCurCGSum)
        {
            m_eCGShowStage = eCGShowStage.eCGShowStage_CG_AllFadeOut_Waitting;
            m_QuickSkipScreenTrapper.enabled = false;

            PanelIntoBG.SetActive(false);
            BtnSkipPanel.SetActive(false);
            return;
        }

        m_fWaittingTime = 0f;
        m_eCGShowStage = eCGShowStage.eCGShowStage_Waitting;
    }

    /// <summary>
    /// Fills the info box the same way as OnStoryClick, but without the award and skip-button
    /// logic, and leaves the box showing.
    /// </summary>
    public void OnStoryReadyClick()
    {
        var stInfoNode = m_StoryCGInfoNode[m_CurrentStoryStage - 1];

        m_StoryInfoMsgBox.SetStoryDescPicName(stInfoNode.m_BossSpriteName);
        m_StoryInfoMsgBox.SetStoryDescr(stInfoNode.m_Describ);

        var enemyBattleVol = stInfoNode.m_EnemyBattleVol;
        m_StoryInfoMsgBox.SetStoryEnemyDesc(enemyBattleVol);

        m_StoryInfoMsgBox.SetStoryStoryOurMessage(Global.PlayerInfo.GetCurrentShipsATK());

        var szStageTitle = string.Format("第 {0} 关", m_CurrentStoryStage);
        m_StoryInfoMsgBox.SetStoryTitleDescr(szStageTitle);

        m_StoryInfoMsgBox.SetShow(true);
    }

    /// <summary>
    /// From stage 3 on, a ship attack below the enemy battle value shows the capability hint
    /// instead of playing. Closing that hint with Cap_Not_Enough then plays the stage anyway. The
    /// info box is hidden in both cases.
    /// </summary>
    public void OnStoryMsgBoxPressed()
    {
        var enemyBattleVol = m_StoryCGInfoNode[m_CurrentStoryStage - 1].m_EnemyBattleVol;
        if (m_CurrentStoryStage > 2 && Global.PlayerInfo.GetCurrentShipsATK() < enemyBattleVol)
        {
            m_CapabilityIncreasePanel_Hint.OnCallCapability(CAPABILITY_TYPE.Cap_Not_Enough);
            m_CapabilityIncreasePanel_Hint.gameObject.SetActive(true);
        }
        else
        {
            StartCurrentStageCG_Play();
        }

        m_StoryInfoMsgBox.SetShow(false);
    }

    /// <summary>
    /// Switches the top menu to the store and sets m_bInStorePanel, which stops OnReturnHangar from
    /// switching tabs until the map is shown again.
    /// </summary>
    public void ContinueStoryStart()
    {
        if (null != TopMenu)
        {
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Store);
            m_bInStorePanel = true;
        }
    }

    public void OnStoryMsgBoxClose()
    {
        m_StoryInfoMsgBox.SetShow(false);
    }

    /// <summary>
    /// Showing the map clears m_bInStorePanel, and hiding it sets the flag.
    /// </summary>
    public void ShowSelectStageUI(bool bShowOrNot)
    {
        gameObject.SetActive(bShowOrNot);

        m_bInStorePanel = !bShowOrNot;
    }

    /// <summary>
    /// Makes the ship returned by FindMainShip(4) the current main ship when it exists, then asks
    /// for a switch to the hangar tab.
    /// </summary>
    void BackHangarLock()
    {
        var shipinfo = Global.PlayerInfo.Inventory.FindMainShip(4);
        if (null != shipinfo)
        {
            Global.PlayerInfo.CurrentMainShip = shipinfo;

            HangarUIManager.Get._ViewType = HangarUIManager.Get._ViewType;
        }

        OnReturnHangar();
    }

    public void OnReturnHangar()
    {
        if (!m_bInStorePanel && null != TopMenu)
        {
            TopMenu.SendMessage("OnTabChangeRequest", TopMenuEvent.TopMenuPanelType.Panel_Hanger);
        }
    }

	/// <summary>
	/// Copies every stage's stars into the player data before calling DataSerializeMgr.Save, so the
	/// save includes the current counts; it always returns true.
	/// </summary>
	public bool SaveInfo()
    {
        for (var i = 0; i < 31; i++)
        {
            Global.PlayerInfo.m_StoryStage_AwardStarNum[i].StoryAwardStarNum_stage = m_nStoryGotStars[i];
        }

        DataSerializeMgr.Save();

		return true;
	}
	
	/// <summary>
	/// Reverse of SaveInfo: fills all 31 star counts from the player data without saving, and
	/// always returns true.
	/// </summary>
	bool LoadInfo()
	{
        for (var i = 0; i < 31; i++)
        {
            m_nStoryGotStars[i] = Global.PlayerInfo.m_StoryStage_AwardStarNum[i].StoryAwardStarNum_stage;
        }

		return true;
	}

    #region PayGitItemInf

    /// <summary>
    /// Each gift-box handler opens one package type with the same flag pair that
    /// RefreshStageAwardStar uses for the silver package.
    /// </summary>
    public void OnBronzeGifBoxClick()
    {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Bronze, false, true);
    }
    public void OnSliverGifBoxClick()
    {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Silver, false, true);
    }
    public void OnGoldGifBoxClick()
    {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Gold, false, true);
    }
    public void OnInfinityGifBoxClick()
    {
        PayPackageUIManager.Get.SetPackage(PACKAGE_TYPE.Infinity, false, true);
    }
    #endregion

    /// <summary>
    /// Closes the capability hint; for the not-enough-capability hint it also starts the selected
    /// stage, while a battle-failure hint only closes.
    /// </summary>
    public void OnCapabilityIncreasePanelClose()
    {
        var type = m_CapabilityIncreasePanel_Hint.m_capability_type;
        switch (type)
        {
            case CAPABILITY_TYPE.Cap_Not_Enough:
                //旷工提示面板
                m_CapabilityIncreasePanel_Hint.gameObject.SetActive(false);
                StartCurrentStageCG_Play();
                break;
            case CAPABILITY_TYPE.Battle_Failure:
                //战斗失败
                m_CapabilityIncreasePanel_Hint.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}

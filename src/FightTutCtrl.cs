/*
 * Runs a modal fight tutorial. StartUpgradeTut pauses the game, shows the message from node 0 and
 * points an arrow at the click target of node 1. Start wires every wait-UI node's click object to
 * call UIClick here. That click hides all wait-UI targets and resumes time, and for early tutorial
 * types it also advances the player's fight guide step.
 */
using UnityEngine;

public class FightTutCtrl : MonoBehaviour 
{
    public UILabel m_TypewriterEffect;              // 타이핑 될 텍스트

    public GameObject m_pTutGirlAndMsgNodeRoot;     // 캐릭터 및 텍스트 띄우는 넓이 오브젝트 
    public GameObject m_pTutGirlBGNode;             // 뿌옇게 배경 만들어 주는 오브젝트

    public GameObject m_pClickOnObj;                // 화살표 오브젝트

    public int m_nTutNodeID;                        // 튜토 노드 아이디

    eFightTutorialType m_TutorialType;

    /// <summary>
    /// Nodes are read by fixed position: index 0 must be an UpgradeTutNodeMSG and index 1 an
    /// UpgradeTutNodeWaitUI, or the casts in ExecuteFightTutorial throw InvalidCastException.
    /// </summary>
    public UpgradeTutNodeBase[] m_UpgradeTutNodes = new UpgradeTutNodeBase[19];

    void Start() 
    {
        // 튜토 노드 검색 및 기반 작업 셋팅들
        for (int i = 0; i < m_UpgradeTutNodes.Length; i++) {
            if (m_UpgradeTutNodes[i].m_eUpgradeNodeType == eUpgradeNodeType.eUpgradeNodeType_WAIT_UI) {
                // 사용자 입력 대기 노드 셋팅 
                UpgradeTutNodeWaitUI tutNode = (UpgradeTutNodeWaitUI)m_UpgradeTutNodes[i];
                tutNode.m_WaitUIClickObj.SetActive(false);
                
                // Each click object gets a UIButtonMessage that calls UIClick on this GameObject
                // by name, so renaming UIClick breaks the link without a compile error.
                UIButtonMessage lButtonMessage = tutNode.m_WaitUIClickObj.gameObject.AddComponent<UIButtonMessage>();
                lButtonMessage.target = gameObject;
                lButtonMessage.functionName = "UIClick";
            }
        }
    }

    // 사용자 입력 창이 클릭되는 이벤트 
    public void UIClick()
    {
        CloseFightTutorial();
    }

    // 튜토리얼 시작!
    public void StartUpgradeTut(eFightTutorialType eType)
    {
        m_nTutNodeID = 0;
        m_TutorialType = eType;
        ExecuteFightTutorial();
    }

    void ExecuteFightTutorial()
    {
        // 튜토리얼이 진행되기 때문에 게임을 멈춰줌
        if (Global.PlayerInfo.GameInfo.OnPause != null)
        {
            Global.PlayerInfo.GameInfo.OnPause(true);
        }

        // Time scale 0 freezes scaled-time movement and Invoke timers. CloseFightTutorial sets it
        // back to 1, not to any earlier value.
        Time.timeScale = 0;

        // 제일 처음 노드가 시작은 메세지 출력 여부부터 시작
        m_pTutGirlBGNode.SetActive(true);
        m_pTutGirlAndMsgNodeRoot.SetActive(true);

        UpgradeTutNodeMSG tutNode = (UpgradeTutNodeMSG)m_UpgradeTutNodes[0];
        m_TypewriterEffect.text = tutNode.m_TutWord;
  
        // 사용자 입력창 
        UpgradeTutNodeWaitUI nextTutNode = (UpgradeTutNodeWaitUI)m_UpgradeTutNodes[1];
        nextTutNode.m_WaitUIClickObj.SetActive(true);
        // 클릭오기 활성화 
        m_pClickOnObj.transform.parent = nextTutNode.m_WaitUIClickObj.transform;

        // Pos Local 초기화.
        Vector3 clickPos = m_pClickOnObj.transform.localPosition;
        clickPos.x = 0;
        clickPos.y = 0;
        clickPos.z = -1.0f;
        m_pClickOnObj.transform.localPosition = clickPos;
        m_pClickOnObj.SetActive(true);

    }

    void CloseFightTutorial()
    {
        for (int i = 0; i < m_UpgradeTutNodes.Length; i++)
        {
            if (m_UpgradeTutNodes[i].m_eUpgradeNodeType == eUpgradeNodeType.eUpgradeNodeType_WAIT_UI)
            {
                // 사용자 입력 대기 노드 셋팅 
                UpgradeTutNodeWaitUI tutNode = (UpgradeTutNodeWaitUI)m_UpgradeTutNodes[i];
                tutNode.m_WaitUIClickObj.SetActive(false);
            }
        }


        
        m_pTutGirlAndMsgNodeRoot.SetActive(false);
        m_pTutGirlBGNode.SetActive(false);

        if (Global.PlayerInfo.GameInfo.OnPause != null)
        {
            Global.PlayerInfo.GameInfo.OnPause(false);
        }
        
        Time.timeScale = 1.0f;

        // Enum values compare by their underlying numbers, so every type up to and including
        // LV1_TUTORIAL_AIREND advances FightGuideStep by one.
        if (eFightTutorialType.LV1_TUTORIAL_AIREND >= m_TutorialType)
        {
            Global.PlayerInfo.FightGuideStep++;
            if(Global.PlayerInfo.GameInfo.OnFightTutorialActive != null)
            {
                Global.PlayerInfo.GameInfo.OnFightTutorialActive();
            }
        }
    }
}

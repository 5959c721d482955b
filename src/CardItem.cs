/*
 * A card that, when its animation ends, reveals a gold amount, adds it to the shared GachaCardCtrl
 * total and shows the running sum. The controller must be set through GachaCardManagerInstance
 * first, because every method except init reads it.
 */
using UnityEngine;


public class CardItem : MonoBehaviour
{
    GachaCardCtrl m_cardManager;


    [HideInInspector]
    public bool isOpenThisCard = false;

    [SerializeField]
    UISpriteAnimation m_cardSpriteAnim;
    //Money labal
    [SerializeField]
    UILabel m_MoneyNumber;
    //Money Sprite
    [SerializeField]
    UISprite m_MoneySprite;

    [HideInInspector]
    public int moneyCount = 0;

    public GachaCardCtrl GachaCardManagerInstance { set { m_cardManager = value; } }

    public void init()
    {
        m_MoneyNumber.text = string.Empty;
        NGUITools.SetActive(m_MoneySprite.gameObject, false);
        NGUITools.SetActive(m_MoneyNumber.gameObject, false);
    }

    //응모권 사용
    public void BtnOpenCard()
    {
        //한번만 오픈 가능
        if(m_cardManager.isOpenCard == false)
        {
            // The flag lives on the controller, so one click locks out every card that shares it.
            // Integer Random.Range excludes its max, so the amount falls between 50 and 2667.
            m_cardManager.isOpenCard = true;
            // 랜덤 획득 골드
            moneyCount = UnityEngine.Random.Range(50, 2668);

            ForceOpenCard();

            Invoke("ShowAllCards", 1.5f);
        }
    }

    void ShowAllCards()
    {
        m_cardManager.ShowAllCards();
    }


    //강제 오픈 기능
    public void ForceOpenCard()
    {
        m_cardSpriteAnim.Reset();
        // The handler is added on each opening and removed in ShowMoneyText, so one animation end
        // credits the amount once.
        m_cardSpriteAnim.animationEndEvent += ShowMoneyText;
    }

    void ShowMoneyText()
    {
        isOpenThisCard = true;


        m_cardManager.payGetMoney += moneyCount;
        m_MoneyNumber.text = moneyCount.ToString();
        NGUITools.SetActive(m_MoneySprite.gameObject, true);
        NGUITools.SetActive(m_MoneyNumber.gameObject, true);
        //카드 모두 획득 표시 하기
        m_cardManager.lableText.text = string.Format("运气不错，所有卡牌面值总和为{0}金币，现在即可获得全部金币。", m_cardManager.payGetMoney.ToString()); 

        m_cardSpriteAnim.animationEndEvent -= ShowMoneyText;

        
    }
    
}

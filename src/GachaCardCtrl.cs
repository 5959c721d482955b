/*
 * Drives a card gacha panel. Start links and resets its CardItems. After the player opens one
 * card, ShowAllCards gives random gold to the rest and reveals them, while each CardItem adds its
 * amount to payGetMoney. The buy button starts a store purchase: success adds payGetMoney to the
 * player's Core, and failure or cancel shows a failure notice. In every case the cards are reset
 * and the panel is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class GachaCardCtrl : MonoBehaviour
{
    [SerializeField]
    ResultPanelHandler m_ResultPanelHandler;
    [SerializeField]
    List<CardItem> m_listCardItem;

    [SerializeField]
    GameObject m_button;

    [SerializeField]
    GameObject m_exitbutton;

    public UILabel lableText;

    /// 여러번 오픈 방지
    [HideInInspector]
    public bool isOpenCard;

    /// <summary>
    /// 카드 시작이 5장으로 고정됨
    /// </summary>
    int opencount = 0;

    [HideInInspector]
    public int payGetMoney = 0;

    void Start ()
    {
        for (int i = 0; i < m_listCardItem.Count; i++ )
        {
            m_listCardItem[i].GachaCardManagerInstance = this;
        }

        foreach (CardItem card in m_listCardItem)
        {
            card.init();
        }

        NGUITools.SetActive(lableText.gameObject, false);

        NGUITools.SetActive(m_button, false);
        NGUITools.SetActive(m_exitbutton, false);
    }

    void Disable()
    {
        foreach (CardItem card in m_listCardItem)
        {
            card.init();
        }
        gameObject.SetActive(false);
    }

    //n의 수만큼 1~n 까지의 랜덤한 수를 리턴해준다.
    public int[] GetShuffledNumbers(int n)
    {
        int[] numbers = new int[n];

        for (int i = 0; i < numbers.Length; i++)
        {
            numbers[i] = i + 1;
        }

        int[] shuffled = new int[n]; // 리턴값
        // This is a partial Fisher–Yates shuffle. Each pick takes a random slot among the first n
        // unused values, moves the last unused value into that slot and shrinks n, so every value
        // from 1 to n appears exactly once. The loop bound is shuffled.Length, so it still runs
        // the original n times. For n = 3 and numbers [1,2,3]: picking index 1 gives 2 and leaves
        // [1,3]; picking index 0 gives 1 and leaves [3]; the last pick gives 3, so the result is
        // [2,1,3].
        for (int i = 0; i < shuffled.Length; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, n);
            shuffled[i] = numbers[randomIndex];
            numbers[randomIndex] = numbers[n - 1];
            n--;
        }

        return shuffled;
    }

    /// <summary>
    /// 카드모두열기
    /// </summary>
    public void ShowAllCards()
    {
        //응모권은 5장으로 고정됨.
        int[] ret = GetShuffledNumbers(5);

        //랜덤추가
        int count = 0;

        NGUITools.SetActive(m_button, true);
        NGUITools.SetActive(m_exitbutton, true);

        foreach (CardItem card in m_listCardItem)
        {
            // Each unopened card takes the next shuffled value from 1 to 5. Values 1 to 3 give
            // small gold, 4 gives 50000–69541 and 5 gives 100000–139998. Because the values are
            // distinct, at most one card gets each large prize.
            if (card.isOpenThisCard == false)
            {
                //랜덤으로 안열린카드 오픈해주기.
                int randomValue = ret[count];
                // 1~3까지 돈
                if (randomValue <= 3)
                {
                    card.moneyCount = UnityEngine.Random.Range(50, 2668);
                }
                else if (randomValue == 4)
                {
                    card.moneyCount = UnityEngine.Random.Range(50000, 69542);
                }
                else if (randomValue == 5)
                {
                    card.moneyCount = UnityEngine.Random.Range(100000, 139999);
                }
                
                card.ForceOpenCard();
                count++;
            }
        }

        //카드 모두 획득 표시 하기
        NGUITools.SetActive(lableText.gameObject, true);
    }

    void BtnShowAll()
    {
        // Removing each handler before adding it keeps it subscribed once, even if the button is
        // pressed repeatedly.
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;    // 스카이핵커스 구매성공됬을 경우 이벤트
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;
        LokiNetSDKController.PurchaseSuccessEvent += OnSkyNetPurchaseSuccess;    // 스카이핵커스 구매성공됬을 경우 이벤트
        LokiNetSDKController.PurchaseFailedEvent += OnSkyNetPurchaseFailed;
        
        LokiNet.PurchaseProduct(LokiNet.ProductsEnum.SKILL_CLEARJAM.ToString());
    }

    
    public void OnSkyNetPurchaseSuccess(string featureID)
    {
        //돈 주기
        Global.PlayerInfo.Core += payGetMoney;
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        QUseNetworkHelper.Get.ShowBuyOK();
        Disable();
    }

    public void OnSkyNetPurchaseFailed(string sItemID)
    {
        LokiNetSDKController.PurchaseSuccessEvent -= OnSkyNetPurchaseSuccess;
        LokiNetSDKController.PurchaseFailedEvent -= OnSkyNetPurchaseFailed;

        QUseNetworkHelper.Get.ShowBuyFail();
        Disable();
    }
    

    void BtnCancle()
    {
        QUseNetworkHelper.Get.ShowBuyFail();
        Disable();
    }
}

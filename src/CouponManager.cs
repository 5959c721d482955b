/*
 * Handles coupon redemptions reported by the LokiNet SDK and grants each coupon's reward to the
 * player. OnCouponClick subscribes the success and failure handlers, and each handler unsubscribes
 * both as soon as it runs. OnCouponSuccess matches the feature ID against ProductsEnum names and
 * routes it to one grant routine: the fast-bomb items, a Bronze, Silver or Gold package, or one of
 * three diamond amounts. Each grant changes Global.PlayerInfo and builds a message from a fixed
 * prefix plus what was added. SetSuccessInfo refreshes the bottom UI and opens VerifyPanel only
 * when that message is longer than the bare prefix.
 */
using UnityEngine;
using static LokiNet;

public class CouponManager : MonoBehaviour
{

    /// <summary>
    /// Parent object whose children are named after CouponItemInfo.CouponType values; rewards are
    /// read by finding the child whose name equals the enum name.
    /// </summary>
    public GameObject ItemsInfo = null;

    /// <summary>
    /// Its PackageDic, keyed by PACKAGE_TYPE, supplies the PayPackageItem that defines each gift
    /// package's plane, currency and item lists.
    /// </summary>
    public PayPackageUIManager m_PayPackageUIManager = null;

    /// <summary>
    /// Popup that shows the reward message through m_TextLabel; Start hides it so it appears only
    /// after a successful grant.
    /// </summary>
    public GameObject VerifyPanel = null;
    public UILabel m_TextLabel = null;

    // Use this for initialization
    void Start()
    {
        OnCloseVerifyPanel();
    }

    int i = 1;
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Grants the package's store items and returns the reward message in textContent, starting
    /// from tweenMessage. For each entry in ItemIndexList it scans the store table for the first
    /// row with a matching StoreItemID. It adds the paired count from ItemIndexCount to the
    /// quantity the player already holds and writes the total back. Example: count 3 with 5 already
    /// owned sets 8 and appends "+3" and the goods name.
    /// </summary>
    private void GetGiftItem(PayPackageItem ppitem, out string textContent, string tweenMessage)
    {
        textContent = tweenMessage;

        PlayerInfo player_info = Global.PlayerInfo;

        if (null != player_info)
        {
            // ItemIndexList drives the loop, and ItemIndexCount is read at the same index, so the
            // two arrays are treated as parallel.
            int count = ppitem.ItemIndexList.Length;
            DataTableType storeTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
            if (null != storeTable)
            {
                for (int i = 0; i < count; i++)
                {
                    int item_index = ppitem.ItemIndexList[i];
                    foreach (QDataStore data in storeTable.Values)
                    {
                        if (data.StoreItemID == item_index)
                        {
                            int value = 0;
                            // When the count array is shorter than the index list, value stays 0.
                            // The existing quantity is then rewritten unchanged and nothing is
                            // appended to the message.
                            if (i < ppitem.ItemIndexCount.Length)
                            {
                                value = ppitem.ItemIndexCount[i];

                                textContent += "+" + value.ToString() + data.GoodsName;
                            }

                            ItemInfo item = player_info.Inventory.FindStoreItem(item_index);
                            if (item != null)
                            {
                                value += item.Quantity;
                            }

                            // A zero total means neither a count nor an owned item was found, so
                            // the inventory is left alone.
                            if (value != 0)
                            {
                                // The inventory is written by the row's ItemGroup cast to
                                // STOREITEM_VALUETYPE, not by the StoreItemID that was matched.
                                player_info.Inventory.SetStoreItem((STOREITEM_VALUETYPE)data.ItemGroup, value);


                            }
                            // Only the first matching store row is used for each index.
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Grants a gift package. Bronze unlocks a main plane and Silver a sub plane, or each pays
    /// ReplaceCore coins if an equivalent is already owned. Gold adds fixed Core and Crystal. Every
    /// type then also receives the package's store items through GetGiftItem before the message is
    /// shown.
    /// </summary>
    private void GetGift(PACKAGE_TYPE type)
    {
        PlayerInfo player_info = Global.PlayerInfo;

        if (null == player_info) return;

        bool isAlreadyOwned = false;

        // This prefix is six characters including the trailing space. SetSuccessInfo shows nothing
        // unless something is appended to it.
        string tweenMessage = "恭喜您获得 ";
        // A type missing from PackageDic, or a package object without PayPackageItem, grants
        // nothing and shows no message.
        if (m_PayPackageUIManager.PackageDic.ContainsKey(type))
        {
            PayPackageItem ppitem = m_PayPackageUIManager.PackageDic[type].GetComponent<PayPackageItem>();
            if (null != ppitem)
            {
                switch (type)
                {
                    case PACKAGE_TYPE.Bronze:
                        {
                            // Ownership is true if the Bronze flag is set. It is also true if any
                            // unlocked main ship in the inventory shares the package plane's
                            // BaseGroup, found by scanning every plane ability row.
                            if (player_info.IsHaveBronze)
                            {
                                isAlreadyOwned = true;
                            }


                            DataTableType first_data_table = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.ePlaneAbility);
                            QDataPlaneAbility first_data = QGameDataMgr.Get.FindPlaneAbilityData(ppitem.PlaneId);
                            if (first_data_table != null && first_data != null)
                            {
                                foreach (QDataPlaneAbility data in first_data_table.Values)
                                {

                                    MainShipInfo first_main_ship = player_info.Inventory.FindMainShipByDataId(data.PlaneID);
                                    if (first_main_ship != null)
                                    {
                                        if (false == first_main_ship.IsLocked)
                                        {
                                            if (first_data.BaseGroup == first_main_ship.Detail.BaseGroup)
                                            {
                                                isAlreadyOwned = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // If the inventory holds no ship with the package's PlaneId, nothing
                            // is unlocked, the flag stays unset and no plane name is added.
                            if (isAlreadyOwned == false)
                            {
                                MainShipInfo main_ship = player_info.Inventory.FindMainShipByDataId(ppitem.PlaneId);
                                if (main_ship != null)
                                {
                                    // Unlocks and marks the ship bought, then asks FavorDataMng
                                    // for a favor count. A result of -1 leaves FavorCount
                                    // unchanged.
                                    main_ship.IsLocked = false;
                                    main_ship.IsBuy = true;
                                    int myfavor = Global.FavorDataMng.SetFavor(main_ship.Idx);
                                    if (myfavor != -1)
                                    {
                                        main_ship.FavorCount = myfavor;
                                    }

                                    // While the hangar tab is open, its filter is reset to ALL so
                                    // the newly unlocked ship is listed.
                                    if (Global.LobbyPanelType == TopMenuEvent.TopMenuPanelType.Panel_Hanger)
                                    {
                                        HangarUIManager.Get.PlaneViewType = ePlaneViewType.ALL;
                                    }

                                    player_info.IsHaveBronze = true;
                                    // Favor data is saved after the ship is registered, so the new
                                    // favor entry persists.
                                    Global.FavorDataMng.SaveData();
                                    tweenMessage += main_ship.Detail.PlaneName;

                                }
                            }
                            else
                            {
                                // The coin replacement amount comes from the ItemsInfo child named
                                // after CouponBronzeGift.
                                CouponItemInfo couponInfo = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponBronzeGift.ToString()).gameObject.GetComponent<CouponItemInfo>();
                                if (null != couponInfo)
                                {
                                    player_info.Core = player_info.Core + couponInfo.ReplaceCore;
                                    tweenMessage = tweenMessage + couponInfo.ReplaceCore.ToString() + " 金币";
                                }
                            }


                            break;
                        }

                    case PACKAGE_TYPE.Silver:
                        {
                            // Same ownership rule as Bronze, applied to unlocked sub ships that
                            // share the package's BaseSubID.
                            if (player_info.IsHaveSilver)
                            {
                                isAlreadyOwned = true;
                            }

                            DataTableType data_table = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eSubAbility);
                            QDataSubAbility data = QGameDataMgr.Get.FindSubAbilityData(ppitem.PlaneId);
                            if (data_table != null && data != null)
                            {
                                foreach (QDataSubAbility each_data in data_table.Values)
                                {
                                    SubShipInfo sub = player_info.Inventory.FindSubShipByDataId(each_data.SubID);

                                    if (null != sub)
                                    {
                                        if (false == sub.IsLocked)
                                        {
                                            if (data.BaseSubID == sub.Detail.BaseSubID)
                                            {
                                                isAlreadyOwned = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }


                            if (isAlreadyOwned == false)
                            {
                                // An existing locked sub ship with this ID is simply unlocked; the
                                // else branch handles the case where the inventory has no such sub
                                // ship.
                                SubShipInfo sub = player_info.Inventory.FindSubShipByDataId(ppitem.PlaneId);
                                if (null != sub)
                                {
                                    sub.IsLocked = false;

                                    if (Global.LobbyPanelType == TopMenuEvent.TopMenuPanelType.Panel_Hanger)
                                    {
                                        HangarUIManager.Get.PlaneViewType = ePlaneViewType.ALL;
                                    }

                                    player_info.IsHaveSilver = true;
                                    tweenMessage += sub.Detail.SubName;
                                }
                                else
                                {
                                    // Before adding the new sub, every owned sub sharing its
                                    // BaseSubID goes through its StepUpResult. Lock relocks it and
                                    // resets its level to UpgradeBase, Remove deletes it, and
                                    // Reset only resets the level.
                                    DataTableType subTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eSubAbility);
                                    QDataSubAbility second_data = QGameDataMgr.Get.FindSubAbilityData(ppitem.PlaneId);
                                    if (subTable != null && second_data != null)
                                    {
                                        foreach (QDataSubAbility eachSub in subTable.Values)
                                        {

                                            SubShipInfo sub_ship = player_info.Inventory.FindSubShipByDataId(eachSub.SubID);
                                            if (null != sub_ship)
                                            {
                                                if (second_data.BaseSubID == sub_ship.Detail.BaseSubID)
                                                {
                                                    switch (sub_ship.Detail.StepUpResult)
                                                    {
                                                        case STEPUP_RESULT_TYPE.Lock:
                                                            {
                                                                sub_ship.IsLocked = true;
                                                                sub_ship.LevelId = sub_ship.Detail.UpgradeBase;
                                                            }
                                                            break;
                                                        case STEPUP_RESULT_TYPE.Remove:
                                                            {
                                                                player_info.Inventory.RemoveSubShip(sub_ship.Idx);
                                                            }
                                                            break;
                                                        case STEPUP_RESULT_TYPE.Reset:
                                                            {
                                                                sub_ship.LevelId = sub_ship.Detail.UpgradeBase;
                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                        }

                                        // The new sub ship gets the inventory's next IDX and
                                        // starts unlocked at the data row's UpgradeBase level.
                                        SubShipInfo added_sub_ship = new SubShipInfo()
                                        {
                                            Idx = player_info.Inventory.GetNextIDX(),
                                            Id = second_data.SubID,
                                            IsLocked = false,
                                            LevelId = second_data.UpgradeBase
                                        };
                                        player_info.Inventory.Add(added_sub_ship);
                                        tweenMessage += second_data.SubName;

                                        if (Global.LobbyPanelType == TopMenuEvent.TopMenuPanelType.Panel_Hanger)
                                        {
                                            HangarUIManager.Get.PlaneViewType = ePlaneViewType.ALL;
                                        }
                                        player_info.IsHaveSilver = true;
                                    }


                                }
                            }
                            else
                            {
                                CouponItemInfo couponInfo = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponSliverGift.ToString()).gameObject.GetComponent<CouponItemInfo>();
                                if (null != couponInfo)
                                {
                                    player_info.Core = player_info.Core + couponInfo.ReplaceCore;
                                    tweenMessage = tweenMessage + couponInfo.ReplaceCore.ToString() + " 金币";
                                }
                            }
                            break;
                        }
                    // Gold has no ownership check, so redeeming it again adds the Core and Crystal
                    // again.
                    case PACKAGE_TYPE.Gold:
                        {
                            player_info.Core += ppitem.Core;
                            player_info.Crystal += ppitem.Crystal;
                            tweenMessage = tweenMessage + ppitem.Core.ToString() + " 金币" + ppitem.Crystal.ToString() + " 钻石";
                            break;
                        }
                }

                string textContent = string.Empty;

                // Runs for every package type, so the item rewards and their text are appended
                // after the type-specific grant.
                GetGiftItem(ppitem, out textContent, tweenMessage);

                SetSuccessInfo(textContent);
            }
        }
    }

    /// <summary>
    /// 快速炸弹
    /// </summary>
    void GetFastBomb()
    {
        // Grants the items listed on the CouponFastBomb child, using the same matching and adding
        // rules as GetGiftItem.
        CouponItemInfo fastbomb = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponFastBomb.ToString()).gameObject.GetComponent<CouponItemInfo>();
        if (null != fastbomb)
        {
            // This prefix has no trailing space and is five characters long, so any appended item
            // text pushes the message past the display threshold.
            string tweenMessage = "恭喜您获得";
            PlayerInfo player_info = Global.PlayerInfo;
            if (null != player_info)
            {
                int count = fastbomb.ItemIndexList.Length;
                DataTableType storeTable = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eStore);
                if (null != storeTable)
                {
                    for (int i = 0; i < count; i++)
                    {
                        int item_index = fastbomb.ItemIndexList[i];
                        foreach (QDataStore data in storeTable.Values)
                        {
                            if (data.StoreItemID == item_index)
                            {
                                int value = 0;
                                if (i < fastbomb.ItemIndexCount.Length)
                                {
                                    value = fastbomb.ItemIndexCount[i];

                                    tweenMessage += "+" + value.ToString() + data.GoodsName;
                                }

                                ItemInfo item = player_info.Inventory.FindStoreItem(item_index);
                                if (item != null)
                                {
                                    value += item.Quantity;
                                }

                                if (value != 0)
                                {
                                    player_info.Inventory.SetStoreItem((STOREITEM_VALUETYPE)data.ItemGroup, value);
                                }


                                break;
                            }
                        }
                    }
                }
            }
            // This runs even when PlayerInfo or the store table is missing. The message is then
            // the bare prefix, and no panel is shown.
            SetSuccessInfo(tweenMessage);
        }
    }

    /// <summary>
    /// 钻石获取
    /// </summary>
    void GetDiamonds(int item_index)
    {
        // Looks up the billing row for item_index and adds its Cash to Crystal; an unknown index
        // grants nothing and shows nothing.
        QDataBilling data = QGameDataMgr.Get.FindBilling(item_index);
        if (data != null)
        {
            Global.PlayerInfo.Crystal = Global.PlayerInfo.Crystal + data.Cash;

            string tweenMessage = "恭喜您获得";
            tweenMessage += data.Cash + " 钻石";

            SetSuccessInfo(tweenMessage);
        }
    }

    /// <summary>
    /// The bottom UI is refreshed on every call. The panel opens only when the text exceeds six
    /// characters, i.e. more than a bare prefix. Example: GetGift's six-character prefix with
    /// nothing appended leaves the panel closed.
    /// </summary>
    void SetSuccessInfo(string textContent)
    {
        QUseNetworkHelper.Get.BottomUIUpdate();

        if (textContent.Length > 6)
        {
            m_TextLabel.text = textContent;
            VerifyPanel.SetActive(true);
        }
    }

    void OnCloseVerifyPanel()
    {
        VerifyPanel.SetActive(false);
    }

    /// <summary>
    /// Runs when the SDK reports a successful redemption, with featureID naming the redeemed
    /// product.
    /// </summary>
    public void OnCouponSuccess(string featureID)
    {
        // Both handlers are removed first, so each OnCouponClick subscription handles at most one
        // redemption result.
        LokiNetSDKController.RedeemSuccessEvent -= OnCouponSuccess;
        LokiNetSDKController.RedeemFailedEvent -= OnCouponFail;

        // The checks are separate ifs, but enum names are distinct, so at most one branch matches;
        // an unknown ID grants nothing.
        if (featureID.Equals(ProductsEnum.CouponFastBomb.ToString()))
        {
            GetFastBomb();
        }
        if (featureID.Equals(ProductsEnum.CouponBronzeGift.ToString()))
        {
            GetGift(PACKAGE_TYPE.Bronze);
        }
        if (featureID.Equals(ProductsEnum.CouponSilverGift.ToString()))
        {
            GetGift(PACKAGE_TYPE.Silver);
        }
        if (featureID.Equals(ProductsEnum.CouponGoldGift.ToString()))
        {
            GetGift(PACKAGE_TYPE.Gold);
        }
        if (featureID.Equals(ProductsEnum.CouponFDiamonds.ToString()))
        {
            // Each diamond coupon reads its billing index from the CouponItemInfo child of the
            // same name, so the three sizes differ only in that data.
            CouponItemInfo diamonds = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponFDiamonds.ToString()).gameObject.GetComponent<CouponItemInfo>();
            if (null != diamonds)
            {
                GetDiamonds(diamonds.CrystalItemIndex);
            }
        }
        if (featureID.Equals(ProductsEnum.CouponSDiamonds.ToString()))
        {
            CouponItemInfo diamonds = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponSDiamonds.ToString()).gameObject.GetComponent<CouponItemInfo>();
            if (null != diamonds)
            {
                GetDiamonds(diamonds.CrystalItemIndex);
            }
        }
        if (featureID.Equals(ProductsEnum.CouponLDiamonds.ToString()))
        {
            CouponItemInfo diamonds = ItemsInfo.transform.FindChild(CouponItemInfo.CouponType.CouponLDiamonds.ToString()).gameObject.GetComponent<CouponItemInfo>();
            if (null != diamonds)
            {
                GetDiamonds(diamonds.CrystalItemIndex);
            }
        }


    }
    /// <summary>
    /// A failed redemption only removes both handlers; nothing is granted or shown.
    /// </summary>
    public void OnCouponFail(string featureID)
    {
        LokiNetSDKController.RedeemSuccessEvent -= OnCouponSuccess;
        LokiNetSDKController.RedeemFailedEvent -= OnCouponFail;
    }
    #region 쿠폰 테스트 코드
    /// <summary>
    /// Only subscribes the handlers. The grant happens later when the SDK raises RedeemSuccessEvent
    /// or RedeemFailedEvent.
    /// </summary>
    public void OnCouponClick()
    {
        #region 정상 코드
        LokiNetSDKController.RedeemSuccessEvent += OnCouponSuccess;
        LokiNetSDKController.RedeemFailedEvent += OnCouponFail;
        #endregion
    }
    /// <summary>
    /// Subscribes the same handlers and then sends OnRedeemSuccess with the CouponFDiamonds name to
    /// the SDK controller. This drives the success path without a real redemption.
    /// </summary>
    void OnCouponClickTest()
    {
        #region 테스트 코드 ( 고정된 문구를 받아옴 )
        //리스너 대리자( 델리게이트 ) 할당 후 이벤트 발생
        LokiNetSDKController.RedeemSuccessEvent += OnCouponSuccess;
        LokiNetSDKController.RedeemFailedEvent += OnCouponFail;
        LokiNetSDKController.SharedInstance().SendMessage("OnRedeemSuccess", LokiNet.ProductsEnum.CouponFDiamonds.ToString());
        #endregion
    }

    #endregion
}

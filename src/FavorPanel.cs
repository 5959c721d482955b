/*
 * Lets the player place unlocked main ships into a queue of three ordered slots.
 * Global.FavorDataMng holds the slot array, where -1 marks an empty slot, and each
 * MainShipInfo.FavorCount mirrors the slot index of its ship. Showing the panel clears the slot
 * icons and the manager, then destroys and rebuilds one preview item per unlocked ship and refills
 * the slots from the ships' stored FavorCount. Clicking a preview calls OnFavorSelect to take the
 * first free slot, and clicking an order tab frees that slot. Completing writes slot indices back
 * to the ships, makes the ship in the first filled slot current and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using LitJson;

public class FavorPanel : MonoBehaviour 
{
    public UILabel TitleLabel;
    public UILabel ScriptLabel;

    public UILabel PlaneNameLabel;      // 中间界面机体名称
    public UILabel PlaneLevelLabel;     // 中间界面机体等级

    public UIButton SetFavorBtn;        // 设置常用语按钮
    public UIButton FavorCompleteBtn;   // 常用语完成按钮

    /// <summary>
    /// 中间的预览画面
    /// 显示机头图
    /// </summary>
    public GameObject RootGrid;
    public GameObject ItemPref_MainPlane;       // 主机预览图
    
    /// <summary>
    /// 中间的拖拽面板 用来拖拽机体
    /// </summary>
    public UIDraggablePanel DraggablePanel;
    /// <summary>
    /// The UIPanel above this object, found in Start and looked up again in RemoveUI if it is still
    /// null.
    /// </summary>
    private UIPanel panel;
    
    /// <summary>
    /// 最下方的三个舰队常用语机体图标
    /// </summary>
    public GameObject OrderGrid;               // 上下文语队列 
    /// <summary>
    /// Indexed by slot 0..2 in step with OrderItemArrow. SetOrderTexture and ResetOrderTexture
    /// switch each pair in opposite directions, so OrderItemArrow needs at least as many entries as
    /// this array.
    /// </summary>
    public GameObject[] OrderItemTexture;      // 机体图标
    public GameObject[] OrderItemArrow;        // 机体图标尚未设置时的替代图标

	public UILabel FavorInstructionLabel;        //游戏内机体排序说明

    /// <summary>
    /// 常用语界面可见性
    /// </summary>
    bool IsVisible = false;
    /// <summary>
    /// Member order maps to slots 0, 1 and 2 in OnBtnClick.
    /// </summary>
    public enum OrderPanelType
    {
        Panel_Order01, // 第一个舰队常用语按钮
        Panel_Order02, // 第二个舰队常用语按钮
        Panel_Order03,
    }
    public bool _IsVisible
    {
        get
        {
            return IsVisible;
        }

        set
        {
            IsVisible = value;
			// SetActive runs only when the object's active state differs from the new value.
			if(this.gameObject.active != value){
				NGUITools.SetActive(this.gameObject, IsVisible);
			}

			Debug.Log("_IsVisible");

            // Order matters here: slot icons and manager slots are cleared first so
            // CreateMainPlane can refill them from the ships' FavorCount, and old grid items are
            // removed so the rebuild does not duplicate them.
            if (IsVisible)
            {
                ResetOrderTexture();

                Global.FavorDataMng.ResetFavor();

                RemoveUI();

				CreateMainPlane();

                Global.FavorDataMng.ClearData();
                Global.FavorDataMng.SaveData();
            }
        }
    }

    /// <summary>
    /// Writes a slot index onto the inventory ship with this Idx, where -1 marks the ship as not
    /// queued; an index matching no ship is ignored.
    /// </summary>
    private void UpdateMainPlaneInfo(int index, int FavorCount)
    {
        MainShipInfo info = Global.PlayerInfo.Inventory.FindMainShip(index);
        if (info != null)
        {
            info.FavorCount = FavorCount;
        }
    }

    /// <summary>
    /// 更新没选中项目的inctive 图片
    /// </summary>
    private void ResetOrderTexture()
    {
        // Hides every slot icon and shows its arrow placeholder instead.
        for (int idx = 0; idx < OrderItemTexture.Length; ++idx)
        {
            OrderItemTexture[idx].SetActive(false);
            OrderItemArrow[idx].SetActive(true);
        }
    }
    /// <summary>
    /// 更新选中项目的图片
    /// </summary>
    /// <param name="isShow"> 是否显示图片 </param>
    /// <param name="favor"> 第几项 </param>
    /// <param name="texture"> 图片名 </param>
    private void SetOrderTexture(bool isShow, int favor, string texture = null)
    {
        // A slot index at or past the array length is ignored, and so is a slot object without a
        // UISprite.
        if (favor < OrderItemTexture.Length)
        {
            UISprite ui = OrderItemTexture[favor].GetComponent<UISprite>();
            if (null != ui)
            {
                ui.spriteName = texture;
                OrderItemTexture[favor].SetActive(isShow);
                OrderItemArrow[favor].SetActive(!isShow);
            }
        }
    }

    public void OnBtnClick(GameObject obj)
    {
        if (null == obj) { return; }
        OrderPanelTab ctrl = obj.gameObject.GetComponent<OrderPanelTab>();
        if (null == ctrl) { return; }

        // Each tab frees one slot: Order01 frees 0, Order02 frees 1 and Order03 frees 2. Objects
        // without OrderPanelTab are ignored.
        switch (ctrl.orderType)
        {
            case OrderPanelType.Panel_Order01:
                {
                    UnlockFavor(0);
                }
                break;
            case OrderPanelType.Panel_Order02:
                {
                    UnlockFavor(1);
                }
                break;
            case OrderPanelType.Panel_Order03:
                {
                    UnlockFavor(2);
                }
                break;
        }
    }

    // 可以优化 
    private void EventHandlerSetFavor(GameObject target)
    {
        EventHandler_SetFavor ctrl = target.GetComponent<EventHandler_SetFavor>();
        EventHandler_SetFavor.eState state = ctrl._BtnState;
        // Only the eSet state acts, by registering the centered ship; any other state does
        // nothing.
        switch (state)
        {
            case EventHandler_SetFavor.eState.eSet:
                {
                    SetFavorMark();
                }
                break;
        }
        return;

    }

    private void ResetFavorItem(int index)
    {
        // Passing true includes inactive children, so every preview item is checked, and each item
        // whose ship Idx matches loses its slot mark.
        FavorItemInfo[] ItemInfoArray = RootGrid.GetComponentsInChildren<FavorItemInfo>(true);
        for (int idx = 0, amount = ItemInfoArray.Length; idx < amount; ++idx)
        {
            FavorItemInfo itemInfo = ItemInfoArray[idx];
            //  如果点选了的话 清除常用状态
            if (index == itemInfo._Index)
            {   // 重置常用状态
                itemInfo._FavorCount = -1;
            }
        }
    }

    private void OnActivate(bool isSelect)
    {
        if (isSelect) {

        }
    }

    private FavorItemInfo GetSelected()
    {
        // Returns the first preview item whose UICheckbox is checked, or null if none is.
        // CreateMainPlane gives all these checkboxes RootGrid as their radio root.
        FavorItemInfo[] ItemInfoArray = RootGrid.GetComponentsInChildren<FavorItemInfo>(true);
        for (int idx = 0, amount = ItemInfoArray.Length; idx < amount; ++idx)
        {
            FavorItemInfo itemInfo = ItemInfoArray[idx];
            UICheckbox checkbox = itemInfo.gameObject.GetComponent<UICheckbox>();
            if (null != checkbox && checkbox.isChecked)
            {
                return itemInfo;
            }
        }
        return null;
    }


    // 常用语选中点击了一项
    // 有优化空间
    private void OnFavorSelect(GameObject obj)
    {
        FavorItemInfo ctrl = obj.GetComponent<FavorItemInfo>();
        int[] FavorArr = Global.FavorDataMng.GetDataArr();

        if (null == ctrl) { return; }

        // A ship already in any slot is rejected with a message before a free slot is searched
        // for.
        for (int idx = 0; idx < FavorArr.Length; ++idx)
        {
            int value = FavorArr[idx];
            if (value == ctrl._Index)
            {
                CommonMessageBox.Get.SendMsg("已经在队列中",
                        CommonMessageBox.MessageType.Message_NON);
                return;
            }
        }

        // The first slot holding -1 wins. Example: with slots {5, -1, -1}, ship Idx 8 takes slot
        // 1, and the manager, the ship's FavorCount, the slot icon and the preview item all record
        // 1. With no -1 left, the queue-full message is shown instead.
        for (int idx = 0; idx < FavorArr.Length; ++idx)
        {
            int value = FavorArr[idx];
            if (-1 == value)
            {
                int favorIndex = idx;
                if (null != ctrl)
                {
                    Global.FavorDataMng.SetFavor(favorIndex, ctrl._Index);
                    UpdateMainPlaneInfo(ctrl._Index, favorIndex);
                    SetOrderTexture(true, favorIndex, ctrl._ItemTextureName);
                    ctrl._FavorCount = favorIndex;
                }
                return ;
            }
        }
        CommonMessageBox.Get.SendMsg("出击队列已满", CommonMessageBox.MessageType.Message_NON);
    }

    private void UnlockFavor(int order)
    {
        // Acts only when the slot shows a ship icon. The ship found in that slot is then cleared
        // from the inventory, the manager slot, its preview item and the icon, in that order.
        if (OrderItemTexture[order].gameObject.activeSelf)
        {
            int index = Global.FavorDataMng.FindFavorIndex(order);
            if (-1 != index)
            {
                UpdateMainPlaneInfo(index, -1);
                Global.FavorDataMng.SetFavor(order, -1);
                ResetFavorItem(index);
                SetOrderTexture(false, order);
            }
        }
    }
    private void SetFavorMark()
    {
        FavorItemInfo ctrl = GetCenterItem();
        if (null != ctrl)
        {
            // Any result other than -1 is written onto the ship as its FavorCount; on -1 the ship
            // keeps its old value.
            int ret = Global.FavorDataMng.SetFavor(ctrl._Index);
            if (-1 != ret)
            {
                UpdateMainPlaneInfo(ctrl._Index, ret);
            }
        }
    }
    private void ClearFavorMark()
    {
        FavorItemInfo ctrl = GetCenterItem();
        if (null != ctrl)
        {
            // On a result other than -1, the centered ship is unqueued and the set button goes
            // back to eSet.
            int ret = Global.FavorDataMng.RemoveFavor(ctrl._Index);
            if (-1 != ret)
            {
                UpdateMainPlaneInfo(ctrl._Index, -1);
                ChangeButtonState(EventHandler_SetFavor.eState.eSet);
            }
        }
    }

    // 常用语设定完成
    //  1. 主机 常用语顺序的数据信息应该已经填充完毕 而且该保存 （OK） 
    //  2. 首页设置成功  （OK） 
    //  3. 关闭常用语界面 （ok）
    //  4. 将当前机体设为第1队就可以了 其他亲不用管 （OK）
    private void EventHandlerSetFavorComplete(GameObject target)
    {
        // Hiding runs the setter's false branch, which only deactivates the object.
        _IsVisible = false;

        int[] FavorArr = Global.FavorDataMng.GetDataArr();
        // 同步修改主机常用语
        bool first = false;
        // Every filled slot writes its index back onto its ship, and the ship in the lowest filled
        // slot becomes CurrentMainShip. Example: slots {-1, 7, 2} set ship 7 to 1 and ship 2 to 2,
        // and ship 7 becomes current. When all slots are empty, CurrentMainShip is left unchanged.
        for (int idx = 0; idx < FavorArr.Length; ++idx)
        {
            int value = FavorArr[idx];
            if(-1 != value)
            {
                MainShipInfo info = Global.PlayerInfo.Inventory.FindMainShip(value);
                info.FavorCount = idx;

                if (!first) {
                    Global.PlayerInfo.CurrentMainShip = info;
                    first = true;
                }
            }
        }

        // Saving, the home page refresh and the local info update all run after the ships have
        // been synced.
        Global.FavorDataMng.SaveData();
        HangarUIManager.Get.SetHomePageInfo(true);
        Global.PlayerInfo.UpdateLocalInfo();
    }

    // 常用语取消设置
    private void ClearCache() {
        // Cancel path: hides the panel, then resets and saves the manager without writing anything
        // back to the ships.
        _IsVisible = false;
        Global.FavorDataMng.ResetFavor();
        Global.FavorDataMng.SaveData();
    }


    void Start () 
    {
        if (DraggablePanel != null)
        {
            // OnDragFinished refreshes the labels for whichever item ends up centered.
            DraggablePanel.onDragFinished += OnDragFinished;
        }

        // Without a RootGrid this object is the grid; a UIGrid is added when it has none.
        if (RootGrid == null)
        {
            UIGrid grid = this.gameObject.GetComponent<UIGrid>();
            if(grid == null)
            {
                this.gameObject.AddComponent<UIGrid>();
                RootGrid = this.gameObject;
            }
            else
            {
                RootGrid = this.gameObject;
            }
        }

        panel = NGUITools.FindInParents<UIPanel>(this.gameObject);
        
        initTitle();
        
        // Runs the completion path once at startup, which hides the panel and syncs each ship's
        // FavorCount and the current ship from the manager's slots.
        EventHandlerSetFavorComplete(null);
    }

    private void initTitle() {
        // Each label is filled only when both the label and its text entry exist.
        QDataUIText text = QGameDataMgr.Get.FindUIText(eUIText.MSG_PlaneBookMarkTitle);
        if (null != TitleLabel && null!=text)
        {
            TitleLabel.text = text.Context;
        }
        QDataUIText tooltip = QGameDataMgr.Get.FindUIText(eUIText.MSG_PlaneBookMarkToolTip);
        if (null != ScriptLabel && null != tooltip)
        {
            ScriptLabel.text = tooltip.Context;
        }
    }
    void OnEnable() {
    }

    /// <summary>
	/// 当拖动完成后判断当前是否有centeredObject，
	/// 如果有则把中心的那个模型设为复选中的状态（让ｕｉ上的描述跟新）
	/// Called when the scroll view is finished dragging.
	/// </summary>
	void OnDragFinished ()
    {
        // Marks the centered item as selected before refreshing labels. If no child is centered,
        // nothing is marked and UpdateUI returns early.
        FavorItemInfo item = GetCenterItem();
        if (null != item)
        {
            item._IsSelect = true;
        }
        UpdateUI();
    }

    private FavorItemInfo GetCenterItem()
    {
        // Returns null when RootGrid has no UICenterOnChild or nothing is centered yet.
        UICenterOnChild center = RootGrid.GetComponent<UICenterOnChild>();
        if(null==center)
            return null;

        GameObject curObj = center.centeredObject;
        if(null==curObj)
            return null;

        return curObj.GetComponent<FavorItemInfo>();
    }
	void Update () 
    {
    }


    void UpdateUI()
    {
        FavorItemInfo item = GetCenterItem();
        if (null == item)
        {
            return;
        }
        // Stops without touching any label when the centered item's _Index matches no inventory
        // ship.
        MainShipInfo ship = Global.PlayerInfo.Inventory.FindMainShip(item._Index);
        if (null == ship)
        {
            return;
        }
        
        WritePlaneAbility(ship);

        // Each newly centered ship puts the set button back to eSet.
        ChangeButtonState(EventHandler_SetFavor.eState.eSet);
    }

    private void CreateMainPlane()
    {
        PlayerInfo playerInfo = Global.PlayerInfo;
        if (null == playerInfo) { return; }
        List<MainShipInfo> mainShipList = playerInfo.Inventory.MainShipList;

        bool first = false;

        for (int idx = 0; idx < mainShipList.Count; ++idx)
        {
            MainShipInfo mainShipInfo = mainShipList[idx];
            
            if (null == mainShipInfo) { continue; }
            
            // Locked ships get FavorCount -1 and no preview item, so they cannot be picked from
            // this grid.
            if (mainShipInfo.IsLocked)
            {
                mainShipInfo.FavorCount = -1;
                continue;
            }
            
            FavorItemInfo itemInfo = NGUITools.AddChild(RootGrid,
                                                ItemPref_MainPlane).GetComponent<FavorItemInfo>();
            if (null == itemInfo) { continue; }
            UICheckbox checkBox = itemInfo.gameObject.GetComponent<UICheckbox>();
            if (null != checkBox)
            {
                // Sharing RootGrid as the radio root makes the checkboxes mutually exclusive. Only
                // the first ship that already holds a slot starts checked.
                checkBox.radioButtonRoot = RootGrid.transform;
                if (!first && mainShipInfo.FavorCount != -1)
                {
                    checkBox.isChecked = true;
                    // 点击其他物品会自动调用OnFavorSelect 的委托方法
                    // 如果已经找到全部favorCount 的话 就不管了
                    first = true;
                }
            }
            UIButtonMessage callback = itemInfo.gameObject.GetComponent<UIButtonMessage>();
            if (null != callback)
            {
                callback.target = this.gameObject;
                callback.functionName = "OnFavorSelect";
            }
            itemInfo._Index = mainShipInfo.Idx;
            itemInfo._ItemID = mainShipInfo.Id;
            itemInfo._ItemTextureName = mainShipInfo.Detail.Icon_Resource;
            itemInfo._IsLock = false;
            itemInfo._IsSelect = false;
            itemInfo._IsSale = false;
            itemInfo._FavorCount = mainShipInfo.FavorCount;
            itemInfo._PlaneType = HangarUIManager.UI_PLANETYPE.MAINPLANE;
			
            itemInfo._BaseGroup = mainShipInfo.Detail.BaseGroup;
            // A stored slot index is pushed into the manager and its icon is shown, which rebuilds
            // the queue from the ships. Example: a ship with Idx 4 and FavorCount 2 puts 4 into
            // slot 2.
            if (mainShipInfo.FavorCount != -1)
            {
                Global.FavorDataMng.SetFavor(mainShipInfo.FavorCount, mainShipInfo.Idx);
                SetOrderTexture(true, mainShipInfo.FavorCount, mainShipInfo.Detail.Icon_Resource);
            }
        }
        // The grid is laid out once, after every item has been added.
        RefreshRootGrid();
    }

    private void RemoveUI()
    {
        int childCount = RootGrid.transform.GetChildCount();
        // An empty grid needs no removal.
        if (childCount <= 0) { return; }
        if (null == panel)
        {
            panel = NGUITools.FindInParents<UIPanel>(this.gameObject);
        }
        // widgetsAreStatic is turned off while children are destroyed and restored afterwards.
        bool wasStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
        // 往回走遍历 移除孩子
        for (int idx = childCount - 1; idx >= 0; --idx)
        {
            // Walking backwards keeps the remaining indices valid, since DestroyImmediate removes
            // each child at once.
            Transform child = RootGrid.transform.GetChild(idx);
            if (null != child)
            {
                NGUITools.DestroyImmediate(child.gameObject);
            }
        }

        // The scroll view is pulled back inside its bounds, and any SpringPanel target is reset to
        // Vector3.zero before the rebuild.
        DraggablePanel.RestrictWithinBounds(true);
        SpringPanel springPanel = panel.GetComponent<SpringPanel>();
        if (null != springPanel)
        {
            springPanel.target = Vector3.zero;
        }
        panel.widgetsAreStatic = wasStatic;
        
        RootGrid.transform.DetachChildren();
    }

    // 刷新主机根节点 改用自定义创建节点了 不自动刷新了 需要刷新是C#脚本自己调的
    void RefreshRootGrid()
    {
        // Turning sorting off makes Reposition keep the order in which items were added, which
        // follows the inventory list.
        RootGrid.GetComponent<UIGrid>().sorted = false;
        RootGrid.GetComponent<UIGrid>().Reposition();
        NGUITools.FindInParents<UIPanel>(this.gameObject).Refresh();

        UICenterOnChild center = RootGrid.GetComponent<UICenterOnChild>();
        if(null != center)
        {
            // Recentering and then calling OnDragFinished shows the details of the item that is
            // now centered.
            center.Recenter();
            OnDragFinished();
        }
    }
	
   private void WritePlaneAbility(MainShipInfo ship)
   {
       if (null != PlaneNameLabel) {
           PlaneNameLabel.text = ship.Detail.PlaneName;
       }

        QDataUIText fightTextData = QGameDataMgr.Get.FindUIText(eUIText.MSG_FightingCapacity);

        // If either text entry is missing, only the name label gets updated.
        if (null == fightTextData) {
            return;
        }

        QDataUIText favTextData = QGameDataMgr.Get.FindUIText(eUIText.MSG_FavorInstruction);

        if (null == favTextData) {
            return;
        }

       // Capacity is the ATK of the ship, its ability, its bomb and its weapon, plus the current
       // sub ship's ATK and upgrade ATK, whichever ship is shown. Example: 100+20+30+50 = 200, and
       // a sub with 40+10 gives 250, which is formatted into the fighting capacity text.
       int fighterCapacity = ship.Detail.ATK + ship.Ability.Detail.ATK +
                                ship.Bomb.Detail.ATK + ship.Weapon.Detail.ATK;

       PlayerInfo info = Global.PlayerInfo;
       if (null == info) { return; }
       SubShipInfo sub = info.CurrentSub;
		
       if (sub!=null) {
			
            fighterCapacity += sub.Detail.ATK + sub.UpgradeData.ATK;
       }
        
        string detail = string.Format(fightTextData.Context, fighterCapacity);
       if (null != PlaneLevelLabel)
       {
		   
           PlaneLevelLabel.text = detail;
       }

	   if (null != FavorInstructionLabel)
       {
		   
           FavorInstructionLabel.text = favTextData.Context;
       }
   }

   // 设置设置状态的信息
   void ChangeButtonState( EventHandler_SetFavor.eState state) {
       // Does nothing when SetFavorBtn is unassigned or has no EventHandler_SetFavor.
       EventHandler_SetFavor handler = null != SetFavorBtn ? SetFavorBtn.GetComponent<EventHandler_SetFavor>() : null;
       if (null != handler) {
           handler._BtnState = state;
       }
   }
}

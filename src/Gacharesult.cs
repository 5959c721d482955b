/*
 * Reveals gacha rewards one row at a time in a scrolling NGUI grid and applies each reward to the
 * player's inventory as its row is built. Update calls ItemAddProcess every frame. That calls
 * ChangeCurrentEffect when there is no current row effect or the current one has outlived its
 * particle start lifetime. ChangeCurrentEffect builds the row through AddItem, repositions the
 * grid and scrolls the panel to keep it in view. Init must run before the first Update.
 * GachaResultComplete undoes the scroll, clears the rows and hands control back to the parent
 * GachaResultBefor.
 */
using UnityEngine;
using System.Collections;

public class Gacharesult : MonoBehaviour
{
	/// <summary>
	/// 구분할 아틀라스 필요한수만큼 selct에서 선언해줍니다.
	/// </summary>
	public UIAtlas[] atlaslist;
	
	/// <summary>
	/// Values match CapsuleRewardInfo.RewardType; AddItem casts that int to this enum, and a type
	/// of 0 produces no row.
	/// </summary>
	public enum CapsuleReward
	{
		CAPSULE_REWARD_ITEM = 1,
		CAPSULE_REWARD_PARTS = 2,
		CAPSULE_REWARD_TICKET = 3,
	}
	
	/// <summary>
	/// 획득시 나타나는 단에 대한 필요 참조 affter UIPanel 
	/// </summary>
	public GameObject m_ObjPanel;

	/// <summary>
	/// 레벨별 갯수 표시에 필요한 참조 Affter UIGrid 
	/// </summary>
	public GameObject m_ObjGrid;

	/// <summary>
	/// 획득시 나타나는 표에 대한 참조 UITable 
	/// </summary>
	public GameObject m_ObjItem;

	/// <summary>
	/// 리젝트 버튼 
	/// </summary>
	public GameObject m_ObjButton;	
	
	/// <summary>
	/// 캡슐 클래스
	/// </summary>
	public RES_GACHA m_Gacha = new RES_GACHA();


    private UIGrid m_uiGrid;
    private UIPanel m_uiPanel;
    private UIButton m_uiButton;
    private UIDraggablePanel m_uiDragPanel;

    /// <summary>
    /// Particle system of the most recently added row. Its elapsed time against startLifetime
    /// decides when the next row is added, and null means no row has been started yet.
    /// </summary>
    private ParticleSystem m_CurrentEffect;
    /// <summary>
    /// Panel clip range and local position captured in Init and restored in GachaResultComplete,
    /// undoing the scrolling done while rows were added.
    /// </summary>
    private Vector4 m_OldClip;
    private Vector3 m_OldPos;
    /// <summary>
    /// Index into m_Gacha.CapsuleRewardList of the next reward to show; it also counts the rows
    /// already handled, which OverGrid reads.
    /// </summary>
    private int m_iCurrentChild;

	/// <summary>
	/// UI에 보여질 아이템 갯수 
	/// </summary>
	/// <value>The m_ item list count.</value>
	public int m_ItemListCount
	{
		get;
		set;
	}
	
	/// <summary>
	/// When set, GachaResultComplete clears it and also closes the parent GachaResultBefor instead
	/// of only re-enabling its buttons.
	/// </summary>
	public bool m_Tiket
	{
		get;
		set;
	}

    /// <summary>
    /// Local scale given to the icon sprite for item rewards; parts rewards use m_vPartsSize
    /// instead.
    /// </summary>
    private Vector3 m_vItemSize = new Vector3(81,81,1);
    private Vector3 m_vPartsSize = new Vector3(85,85,1);

    // Use this for initialization
    void Start()
    {
        Init();
    }

    /// <summary>
    /// 초기화 
    /// </summary>
    public void Init()
    {
        m_uiGrid = m_ObjGrid.GetComponent<UIGrid>();
        m_uiPanel = m_ObjPanel.GetComponent<UIPanel>();
        m_uiButton = m_ObjButton.GetComponent<UIButton>();
        m_uiDragPanel = m_ObjPanel.GetComponent<UIDraggablePanel>();

        // The snapshot is only right if the panel has not been scrolled yet, since
        // GachaResultComplete restores exactly these values.
        m_OldClip = m_uiPanel.clipRange;
        m_OldPos = m_uiPanel.transform.localPosition;

        UILabel label = m_ObjButton.transform.FindChild("Label").GetComponent<UILabel>();
        label.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_BtnComfirm).Context;

        // The confirm button stays disabled until ItemAddProcess finds every reward handled.
        m_uiButton.isEnabled = false;
    }
    void Update()
    {
        ItemAddProcess();
    }

    /// <summary>
    /// Returns to the pre-reveal state: destroys all rows, rewinds the index, restores the saved
    /// clip and position, hides itself, then re-enables the parent's buttons and clears its restart
    /// lock.
    /// </summary>
    void GachaResultComplete()
    {
        ClearItem();

        m_iCurrentChild = 0;
        m_CurrentEffect = null;
        m_uiButton.isEnabled = false;

        m_uiPanel.clipRange = m_OldClip;
        m_uiPanel.transform.localPosition = m_OldPos;
        gameObject.SetActiveRecursively(false);

        GachaResultBefor GachaParent = null;
        if (transform.parent != null)
        {
            GachaParent = transform.parent.gameObject.GetComponent<GachaResultBefor>();
        }

        if (GachaParent != null)
        {
            GachaParent.ResetButton(true);
            GachaParent.m_bReStart = false;

            if (m_Tiket)
            {
                m_Tiket = false;
                GachaParent.GachaResultBeforClose();
            }
        }
    }

    void ItemAddProcess()
    {
        // With no rewards, or all m_ItemListCount handled, dragging and the confirm button are
        // turned back on. m_ItemListCount bounds the indexing into CapsuleRewardList, so it must
        // not exceed that list's count.
        if (m_ItemListCount <= 0 || m_iCurrentChild >= m_ItemListCount)
        {
            m_uiDragPanel.enabled = true;
            m_uiButton.isEnabled = true;
            return;
        }

        if (m_CurrentEffect == null)
        {
            // Dragging is turned off for the reveal and only turned back on in the finished branch
            // above.
            m_uiDragPanel.enabled = false;
            ChangeCurrentEffect();
            return;
        }

        // The next row starts once the current row's particle has run for its start lifetime; with
        // a 1.5 s lifetime, rows appear about 1.5 s apart.
        if (m_CurrentEffect.time >= m_CurrentEffect.startLifetime)
        {
            ChangeCurrentEffect();
            return;
        }
    }

    /// <summary>
    /// Returns how many whole rows fit in the clip height minus the current index: clip height 300
    /// and cell height 80 give 3, so index 3 returns 0 and index 4 returns -1.
    /// </summary>
    int OverGrid()
    {
        int panel = (int)(m_uiPanel.clipRange.w / m_uiGrid.cellHeight);
        return panel - m_iCurrentChild;
    }

    void ChangeCurrentEffect()
    {        
        GameObject item = null;
        GachaItem gachaitem = null;
        if (m_ObjGrid != null && m_ObjItem != null)
        {
            item = AddItem(m_Gacha.CapsuleRewardList[m_iCurrentChild]);
        }
        else
        {
            return;           
        }

        if(item != null)
        {
            gachaitem = item.GetComponent<GachaItem>();
        }
        else
        {
            // A skipped reward (null, type 0 or missing table data) advances the index without
            // changing m_CurrentEffect, so ItemAddProcess moves on to the next reward on a later
            // frame.
            m_iCurrentChild++;
            return;
        }

        if (gachaitem != null)
        {
            m_CurrentEffect = gachaitem.Item_Effect;
        }
        else
        {
            return;
        }

        m_uiGrid.ignoreReposition = false;
        m_uiGrid.Reposition();

        // Scrolling starts once the row at the current index no longer fits fully inside the clip
        // area.
        if (OverGrid() <= 0)
        {
            float temp = 0;

            // Exactly at the edge only the hidden part is scrolled: with clip height 300 and cell
            // height 80, three rows fill 240, 60 of the fourth shows, so the shift is 80 - 60 =
            // 20.
            if (OverGrid() == 0)
            {
                int panel = (int)(m_uiPanel.clipRange.w / m_uiGrid.cellHeight);
                temp = m_uiPanel.clipRange.w - m_uiGrid.cellHeight * panel;
                temp = m_uiGrid.cellHeight - temp;

                Vector3 moveYPos = new Vector3();
                moveYPos.Set(m_uiPanel.transform.localPosition.x, m_uiPanel.transform.localPosition.y + temp, m_uiPanel.transform.localPosition.z);
                m_uiPanel.transform.localPosition = moveYPos;

                // The panel moves up and the clip center moves down by the same amount, which
                // keeps the visible window fixed while the content scrolls up.
                temp = m_uiPanel.clipRange.y - temp;

                Vector4 newRange = new Vector4();
                newRange.Set(m_uiPanel.clipRange.x, temp, m_uiPanel.clipRange.z, m_uiPanel.clipRange.w);
                m_uiPanel.clipRange = newRange;
            }
            else
            {
                // Past the edge, each further row scrolls by one full cell height with the same
                // paired clip and position shift.
                temp = m_uiPanel.clipRange.y - m_uiGrid.cellHeight;

                Vector4 newrange = new Vector4();
                newrange.Set(m_uiPanel.clipRange.x, temp, m_uiPanel.clipRange.z, m_uiPanel.clipRange.w);
                m_uiPanel.clipRange = newrange;

                Vector3 moveYPos = new Vector3();
                moveYPos.Set(m_uiPanel.transform.localPosition.x, m_uiPanel.transform.localPosition.y + m_uiGrid.cellHeight, m_uiPanel.transform.localPosition.z);
                m_uiPanel.transform.localPosition = moveYPos;
            }           
        }

        // The index advances only after the scroll is computed, because OverGrid reads the index
        // of the row just added.
        m_iCurrentChild++;
    }

    GameObject AddItem(CapsuleRewardInfo info)
    {
        if (info == null) 
        { 
            return null; 
        }

        // RewardType 0 means no reward, so no row is created.
        if (info.RewardType == 0)
        {
            return null;
        }

        GameObject child = null;
        if (m_ObjGrid != null)
        {
            GachaItem gachaitem = null;
            // AddChild instantiates the row prefab under the grid, so each early return below
            // destroys it again.
            GameObject items = NGUITools.AddChild(m_ObjGrid, m_ObjItem);
            if (items != null)
            {
                gachaitem = items.GetComponent<GachaItem>();
                switch ((CapsuleReward)info.RewardType)
                {
                    //아이템
                    case CapsuleReward.CAPSULE_REWARD_ITEM:
                        {
                            QDataGoldCapsule data = QGameDataMgr.Get.FindGoldCapsule(info.RewardID);
                            if(data == null)
                            {
                                // Removes the added row and returns without an item.
                                NGUITools.Destroy(items);
                                return null;
                            }
                            gachaitem.strItemInfo2 = data.ScriptName;
                            gachaitem.strEquip = string.Empty;
                            gachaitem.strLevel = string.Empty;
                            gachaitem.strItemInfo = string.Empty;
                            gachaitem.gameObject.transform.localPosition = new Vector3(gachaitem.gameObject.transform.localPosition.x, 0f, gachaitem.gameObject.transform.localPosition.z);
                                
                            // ScoreBonus serves as the no-store-item marker. Only the ReturnIDs
                            // listed below replace it; 1, 5, 6 and any other ID leave store items
                            // untouched.
                            STOREITEM_VALUETYPE addType = STOREITEM_VALUETYPE.ScoreBonus;

                            switch(data.ReturnID)
                            {
                                case 1:
                                    // The ticket quantity is overwritten with TotalCount rather
                                    // than added to.
                                    Global.PlayerInfo.GameTicket.Quantity = info.TotalCount;
                                    break;

                                case 5:
                                    break;
                                case 6:
                                    break;

                                case 102:
                                    addType = STOREITEM_VALUETYPE.MagneticRange;
                                    break;

                                case 103:
                                    addType = STOREITEM_VALUETYPE.SaveShield;
                                    break;

                                case 105:
                                    addType = STOREITEM_VALUETYPE.HyperBooster;
                                    break;
                                case 106:
                                    addType = STOREITEM_VALUETYPE.BossStunner;
                                    break;
                                case 107:
                                    addType = STOREITEM_VALUETYPE.BombOn;
                                    break;
                                case 108:
                                    addType = STOREITEM_VALUETYPE.GigaBooster;
                                    break;
                                case 116:
                                    addType = STOREITEM_VALUETYPE.SlowTime;
                                    break;
                            }

                            if(addType != STOREITEM_VALUETYPE.ScoreBonus)
                            {
                                Global.PlayerInfo.Inventory.SetStoreItem(addType, info.TotalCount);
                            }
                                
                            // Switches the icon to the atlaslist entry whose name matches the
                            // table's atlas; if none matches, the sprite keeps its current atlas.
                            if(gachaitem.ItemIcon_Sprite.atlas.name != data.Atlas)
                            {
                                for(int index = 0; index < atlaslist.Length; index++)
                                {
                                    if(data.Atlas == atlaslist[index].name)
                                    {
                                        gachaitem.ItemIcon_Sprite.atlas = atlaslist[index];
                                    }
                                }
                            }
                                
                            gachaitem.strSpriteName = data.IconResource;
                            gachaitem.ItemIcon_Sprite.transform.localScale = m_vItemSize;
                            // Runs for every item reward, not only tickets, refreshing the bottom
                            // menu with the current ticket quantity.
                            BottomUIUpdate();
                        }
                        break;
                    //파츠
                    case CapsuleReward.CAPSULE_REWARD_PARTS:
                        QDataPartsAbility parts = QGameDataMgr.Get.FindPartsAbilityItem(info.RewardID);
                        if (parts == null)
                        {
                            NGUITools.Destroy(items);
                            return null;
                        }

                        // Each parts reward adds exactly one part regardless of TotalCount, and
                        // the list is re-sorted right away.
                        Global.PlayerInfo.Inventory.AddParts(info.RewardID, 1);
                        Global.PlayerInfo.Inventory.SortPartsList();
                        
                        gachaitem.strItemInfo = parts.ScriptName;
                        gachaitem.strItemInfo2 = string.Empty;
                        gachaitem.strLevel = parts.ScriptGrade;
                        gachaitem.strEquip = parts.ScriptUsablePlane;
						// Parts icons use the lobby atlas, so atlaslist needs at least two entries.
						if(gachaitem.ItemIcon_Sprite.atlas.name != "LOBBY_00")
						{
							gachaitem.ItemIcon_Sprite.atlas = atlaslist[(int)GACHA_ATLAS.GACHA_LOBBY];
						}
						gachaitem.strSpriteName = parts.IconResource; 
						gachaitem.ItemIcon_Sprite.transform.localScale = m_vPartsSize;
                        break;
                    //특별 아이템
                    case CapsuleReward.CAPSULE_REWARD_TICKET:
                        // Ticket rewards change nothing here, but the row still appears and Init
                        // runs with its properties unset.
                        break;
                }
                // Init copies the strings into the labels and sprite and plays the result sound,
                // once per row.
                gachaitem.Init();
            }
            
            child = items;
        }

        return child;
    }

    void BottomUIUpdate()
    {
        PlayerInfo player_Info = Global.PlayerInfo;
        if (player_Info != null)
        {
            GameObject gameObj = GameObject.FindWithTag("UI_CommonBottomMenu");
            if (gameObj != null)
            {
                CommonBottomMenu bottomMenu = gameObj.GetComponent<CommonBottomMenu>();

                if (bottomMenu != null)
                {
                    bottomMenu.UpdateStar(player_Info.GameTicket.Quantity);
                }
            }
        }
    }

    void ClearItem()
    {
        // The current row effect is destroyed before the rows themselves.
        NGUITools.Destroy(m_CurrentEffect);

        ArrayList removeList = new ArrayList();

        // Children are gathered first, so no destroy call runs inside the enumeration of the
        // grid's transform.
        foreach (Transform p in m_uiGrid.transform)
        {
            removeList.Add(p.gameObject);
        }

        foreach (GameObject go in removeList)
        {
            NGUITools.Destroy(go);
        }
    }

    /// <summary>
    /// Indices into atlaslist; GACHA_LOBBY is the one read for parts icons.
    /// </summary>
    enum GACHA_ATLAS
    {
        GACHA_COMMON = 0,
        GACHA_LOBBY,
        GACHA_LOBBY1,
    };
}

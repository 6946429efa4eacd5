/*
 * Shows the player's common and special wedding rings in a paged grid and drives one shared action
 * button whose meaning switches between receive, level up, go to mall and equip. The public
 * Set*Btn methods pick the button's event and label. OnClickBtn dispatches on that event to send a
 * network request, and the handlers registered in Start take the server replies, rebuild the grid,
 * show a toast and close any open tip. The selected ring comes from the public CurrentNormalInfo,
 * CurSpecailInfo and CurrentRingID properties, which this class only reads or clears. OnHideWnd
 * clears the page, event and both ring infos so the next opening starts fresh.
 */
using System;
using PrideLor.Client.Common;
using PrideLor.Client.Data.ActionEffect;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.WeddingBlessCard;
using PrideLor.Client.Logic.WeddingRing;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Couple;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Wedding;
using UnityEngine;

/// <summary>
/// Implements IUpdatePageHandler so the grid can report page changes through OnUpdatePage; the
/// stored page lets RefreshGridState return to the same page after rebuilding the grid.
/// </summary>
public class WeddingRing_Control : UIWnd, IUpdatePageHandler
{
    [SerializeField]
    private UICheckboxExtern m_CommonRingExtern;

    [SerializeField]
    private UICheckboxExtern m_SpecialRingExtern;

    [SerializeField]
    private UIImageButton m_PreViewBtn;

    [SerializeField]
    private UIImageButton m_ReceiveBtn;

    [SerializeField]
    private UILabel m_BtnLabel;

    [SerializeField]
    private OverlappedGrid m_OverlappedGrid;

    [SerializeField]
    private WeddingRing_ShowPlayer m_ShowPlayerCtrl;

    [SerializeField]
    private GameObject m_TipsBlocking;

    /// <summary>
    /// Action the shared button performs when clicked. It is set only when a Set*Btn method is
    /// called with true, so a call with false disables the button but keeps the previous event.
    /// ResetBtnState and ClearData put it back to None.
    /// </summary>
    private BtnEventType m_CurrentEvent;

    /// <summary>
    /// Last page reported by the grid through OnUpdatePage; ClearData sets it back to 0.
    /// </summary>
    private int m_CurPage;

    /// <summary>
    /// Tab currently shown; OnRefreshBtnState reads it to decide which ring list to rebuild after
    /// an equip.
    /// </summary>
    private RingPageType m_CurRingTypePage;

    #region property

    public override UIFlag UIID
    {
        get { return UIFlag.ui_weddingring; }
    }

    /// <summary>
    /// Floating item tip currently open. ClearTips and OnClickCloseTips destroy its GameObject.
    /// </summary>
    public ItemTips_ViewCtrl TempTips { get; set; }

    public WeddingCommonRing CurrentNormalInfo { get; set; }

    /// <summary>
    /// When both ring infos are set, RequestReceiveRing and RequestLevelUp send the special one,
    /// but GetLevelUpConsume builds its cost text from the common one.
    /// </summary>
    public WeddingSpecialRing CurSpecailInfo { get; set; }

    public int CurPage
    {
        get { return m_CurPage;}
    }

    public uint CurrentRingID { get; set; }

    #endregion

    /// <summary>
    /// Resets the preview model and buttons, then always opens the common tab before the base
    /// window logic runs.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        InitWnd();
        OnCommonRing();
        base.OnShowWnd(wndData);
    }

    public override void OnHideWnd()
    {
        ClearData();
        base.OnHideWnd();
    }

    /// <summary>
    /// The ring data is serialized first so that the lists the grid reads are ready before either
    /// tab is built. The special tab opens only while ReturnToRingUI is set, and the flag is
    /// cleared afterwards so the next refresh falls back to the common tab.
    /// </summary>
    public override void OnRefreshWnd()
    {
        //序列化数据
        WeddingRingData.SerializeRingData();

        InitWnd();
        if (WeddingRingData.ReturnToRingUI)
        {
            OnSpecialRing();
        }
        else
        {
            OnCommonRing();
        }
        WeddingRingData.ReturnToRingUI = false;

        base.OnRefreshWnd();
    }

    /// <summary>
    /// Hides the preview model and the tip blocking overlay and disables both buttons.
    /// SetReceiveBtnState(false) relabels the button as receive but leaves m_CurrentEvent
    /// unchanged.
    /// </summary>
    private void InitWnd()
    {
        if (m_ShowPlayerCtrl != null)
        {
            m_ShowPlayerCtrl.gameObject.SetActive(false);
        }
        UIUtils.SetActive(m_TipsBlocking, false);
        SetPreViewBtnState(false);
        SetReceiveBtnState(false);
    }
    
    /// <summary>
    /// Handlers are registered once, in Start, so they stay attached while the window is hidden and
    /// shown again.
    /// </summary>
    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetWeddingRingResult, new NetMsgProcessor(OnGetWeddingRingResult));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LevelUpWeddingRingResult, new NetMsgProcessor(OnLevelUpResult));

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, new NetMsgProcessor(OnRefreshBtnState));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UseItemFailed, new NetMsgProcessor(OnUseItemFailed));

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, new NetMsgProcessor(OnDivorceSuc));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, new NetMsgProcessor(OnNotifyDivorced));
    }
    
    /// <summary>
    /// Being divorced by the partner closes the window, the same as a successful divorce request in
    /// OnDivorceSuc.
    /// </summary>
    private void OnNotifyDivorced(GameMsgBase Msg)
    {
        var rMsg = Msg as GameMsg_S2C_NotifyBeDivorced;
        if (rMsg != null)
        {
            OnClickClose();
        }
    }

    private void OnDivorceSuc(GameMsgBase Msg)
    {
       var rMsg = Msg as GameMsg_S2C_RequestDivorceSuc;
       if (rMsg != null)
       {
           OnClickClose();
       }
    }

    private void OnUseItemFailed(GameMsgBase Msg)
    {
        var rMsg = Msg as GameMsg_S2C_UseItemFailed;
        if (rMsg != null)
        {
            // The text key is built from the server's code; for example, code 3 looks up
            // "ItemError_3".
            string tipsContent = SystemTips.GetTipsContent("ItemError_" + rMsg.m_nErrorCode);
            DynamicPrefabMgr.Instance.ToastTips.ShowToast(tipsContent);
        }
    }

    /// <summary>
    /// Reacts only when the refreshed item type matches the ring now sitting in slot 0 of the
    /// wedding-ring column, which means the equip in RequestUseItem went through. It then rebuilds
    /// the visible tab's grid, shows the success toast and switches the button to the disabled "has
    /// equipment" state.
    /// </summary>
    private void OnRefreshBtnState(GameMsgBase Msg)
    {
        var rMsg = Msg as GameMsg_S2C_RefreshItem;
        if (rMsg != null)
        {
            var mPlayer = CommonLogicData.MainPlayer;
            if (mPlayer != null && mPlayer.RoleItem != null)
            {
                var mRingItem = mPlayer.RoleItem.GetItemByPos(Item_Column.ItemPlayerColumn_WeddingRing, 0);
                if (mRingItem != null && mRingItem.m_ItemInfo.m_nType == rMsg.nItemType)
                {
                    if (m_CurRingTypePage == RingPageType.CommonRing)
                    {
                        RefreshGridState(false);
                    }
                    else if(m_CurRingTypePage == RingPageType.SpecialRing)
                    {
                        RefreshGridState(true);
                    }
                    string changeEquit = SystemTips.GetTipsContent("WeddingRing_EquitSuccess");
                    DynamicPrefabMgr.Instance.ToastTips.ShowToast(changeEquit);
                    SetHasEquipBtn();
                    ClearTips();
                }
            }
        }
    }

    /// <summary>
    /// An error of 0 means success. CurRingId is checked first so the rebuilt grid does not see a
    /// ring the player no longer holds. The grid for the kind the server reports is then redrawn,
    /// and the button becomes Equip.
    /// </summary>
    private void OnLevelUpResult(GameMsgBase Msg)
    {
        var rMsg = Msg as GameMsg_S2C_LevelUpWeddingRingResult;
        if (rMsg != null)
        {
            string tipsContent = null;
            if (rMsg.m_nError == 0)
            {
                ResetCurEquipRingID();
                tipsContent = SystemTips.GetTipsContent("WeddingRing_LevelUpSuccess");
                RefreshGridState(rMsg.m_bSpecial);
                SetEquipBtn(true);
            }
            else
            {
                // On failure the key uses the server's error; for example, m_nError 5 looks up
                // "WeddingRing_Error_5".
                tipsContent = SystemTips.GetTipsContent("WeddingRing_Error_" + rMsg.m_nError);
            }
            ClearTips();
            DynamicPrefabMgr.Instance.ToastTips.ShowToast(tipsContent);
        }
    }

    /// <summary>
    /// Follows the same success and failure path as OnLevelUpResult, with the receive success text.
    /// </summary>
    private void OnGetWeddingRingResult(GameMsgBase Msg)
    {
        var rMsg = Msg as GameMsg_S2C_GetWeddingRingResult;
        if (rMsg != null)
        {
            string tipsContent = null;
            if (rMsg.m_nError == 0)
            {
                ResetCurEquipRingID();
                tipsContent = SystemTips.GetTipsContent("WeddingRing_ReceiveSuccess");
                RefreshGridState(rMsg.m_bSpecial);
                SetEquipBtn(true);
            }
            else
            {
                tipsContent = SystemTips.GetTipsContent("WeddingRing_Error_" + rMsg.m_nError); 
            }
            ClearTips();
            DynamicPrefabMgr.Instance.ToastTips.ShowToast(tipsContent);
        }
    }

    /// <summary>
    /// 防止在使用完戒指後，再次打開戒指界面，curID未被清除
    /// </summary>
    private void ResetCurEquipRingID()
    {
        // If the player no longer holds any item whose type equals BlessCardData.CurRingId, the
        // stored ID is set back to 0; otherwise it is kept.
        var player = CommonLogicData.MainPlayer;
        if (player != null && player.RoleItem != null)
        {
            var ringItem = player.RoleItem.GetItemByType(BlessCardData.CurRingId);
            if (ringItem == null)
            {
                BlessCardData.CurRingId = 0;
            }
        }
    }

    private void RefreshCommonGrid()
    {
        if (m_OverlappedGrid != null && WeddingRingData.CommonRingList != null)
        {
            m_OverlappedGrid.RefreshGrid<WeddingCommonRing>(WeddingRingData.CommonRingList,this,this);
        }
    }

    /// <summary>
    /// The current page is copied before the rebuild and shown again after it, so the player stays
    /// on the page they were viewing. For example, if the player is on page 2 when a level-up
    /// succeeds, they land on page 2 again.
    /// </summary>
    private void RefreshGridState(bool isSpecial)
    {
        if (m_OverlappedGrid != null)
        {
            int curPage = m_CurPage;
            if (!isSpecial)
            {
                m_OverlappedGrid.RefreshGrid<WeddingCommonRing>(WeddingRingData.CommonRingList, this, this);
            }
            else
            {
                m_OverlappedGrid.RefreshGrid<WeddingSpecialRing>(WeddingRingData.SpecialRingList, this, this);
            }
            m_OverlappedGrid.ShowPage(curPage);
        }
    }
    
    private void RefreshSpecialGrid()
    {
        if (m_OverlappedGrid != null && WeddingRingData.SpecialRingList != null)
        {
            m_OverlappedGrid.RefreshGrid<WeddingSpecialRing>(WeddingRingData.SpecialRingList, this, this);
        }
    }
    
    /// <summary>
    /// Moving to another page also closes any open tip and its blocking overlay.
    /// </summary>
    private void OnClickNext()
    {
        if (m_OverlappedGrid !=null)
        {
            m_OverlappedGrid.ShowNext();
        }
        ClearTips();
    }

    private void OnClickPre()
    {
        if (m_OverlappedGrid !=null)
        {
            m_OverlappedGrid.ShowPre();
        }
        ClearTips();
    }

    /// <summary>
    /// Cached grid cells are cleared first so reused cells do not keep the other tab's state. The
    /// page type is set before the buttons are reset and the grid is rebuilt, and CheckedInstantly
    /// marks the tab's checkbox as selected.
    /// </summary>
    private void OnCommonRing()
    {
        ClearRingItemData();
        m_CurRingTypePage = RingPageType.CommonRing;
        ResetBtnState();
        RefreshCommonGrid();
        if (m_CommonRingExtern != null)
        {
            m_CommonRingExtern.CheckedInstantly = true;
        }
        ClearTips();
    }

    /// <summary>
    /// Mirrors OnCommonRing for the special ring list.
    /// </summary>
    private void OnSpecialRing()
    {
        ClearRingItemData();
        m_CurRingTypePage = RingPageType.SpecialRing;
        ResetBtnState();
        RefreshSpecialGrid();
        if (m_SpecialRingExtern != null)
        {
            m_SpecialRingExtern.CheckedInstantly = true;
        }
        ClearTips();
    }

    private void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// Unlike ClearTips, this only hides the blocking overlay when a tip is open; it is the close
    /// action for the tip itself.
    /// </summary>
    private void OnClickCloseTips()
    {
        ShowTipsBlocking(false);
        if (TempTips != null)
        {
            Destroy(TempTips.gameObject);
        }
    }

    /// <summary>
    /// Looks up the ring's action effect from CurrentRingID and picks the male or female variant
    /// from the player's IsBoy flag. If the effect data or the player is missing, the preview still
    /// runs with a null effect and the nCommend value. If the ring has no effect entry, nothing
    /// happens and open tips stay.
    /// </summary>
    private void OnClickPreView()
    {
        ActionEffectBaseInfo actionEffectInfo = null;
        WeddingActionEffectInfo mInfo = WeddingRingMgr.GetActEffInfoByRingId(CurrentRingID);
        if (mInfo != null)
        {
            ActionEffectDataInfo mActEffInfo = ActtionEffectMgr.GetAcitonEffectInfoByID((uint) (mInfo.nActEffectID));
            if (mActEffInfo != null)
            {
                var player = CommonLogicData.MainPlayer;
                if (player != null && player.RoleAttr != null)
                {
                    if (player.RoleAttr.IsBoy)
                    {
                        actionEffectInfo = mActEffInfo.MaleInfo;
                    }
                    else
                    {
                        actionEffectInfo = mActEffInfo.FemaleInfo;
                    }
                }
            }

            if (m_ShowPlayerCtrl != null)
            {
                m_ShowPlayerCtrl.ShowPreView(actionEffectInfo, mInfo.nCommend);
            }
            ClearTips();
        }
    }

    /// <summary>
    /// LevelUp does not send a request here; it opens a confirmation box, and RequestLevelUp runs
    /// only when the player confirms. GotoMall opens the mall and passes this window's ID.
    /// </summary>
    private void OnClickBtn()
    {
        switch (m_CurrentEvent)
        {
            case BtnEventType.None:
                break;
            case BtnEventType.Receive:
                RequestReceiveRing();
                break;
            case BtnEventType.LevelUp:
                GetLevelUpConsume();
                break;
            case BtnEventType.GotoMall:
                UIMgr.ShowUISync(UIFlag.ui_mall,UIID,null,UIID);
                break;
            case BtnEventType.Equipment:
                RequestUseItem();
                break;
            default:
                break;
        }
    }

    private void ClearTips()
    {
        if (TempTips != null)
        {
            Destroy(TempTips.gameObject);
        }
        UIUtils.SetActive(m_TipsBlocking,false);
    }

    /// <summary>
    /// Any ring already in slot 0 of the wedding-ring column is used first to take it off. Then the
    /// bag item whose type equals CurrentRingID is used from the badge column at its own index, so
    /// up to two messages go out in that order.
    /// </summary>
    private void RequestUseItem()
    {
        var mPlayer = CommonLogicData.MainPlayer;
        if (mPlayer != null && mPlayer.RoleItem != null)
        {
            var mRingItem = mPlayer.RoleItem.GetItemByType(CurrentRingID);
            var mWeddingRing = mPlayer.RoleItem.GetItemByPos(Item_Column.ItemPlayerColumn_WeddingRing, 0);
            if (mWeddingRing != null) //有装备婚戒，先卸下
            {
                SetUseItemMsg(Item_Column.ItemPlayerColumn_WeddingRing, 0);
            }
            if (mRingItem != null)
            {
                SetUseItemMsg(Item_Column.ItemBagColumn_Badge, mRingItem.m_nIndex);
            }
        }
    }

    /// <summary>
    /// Each use waits until either a failure or an item refresh comes back from the server.
    /// </summary>
    private void SetUseItemMsg(Item_Column itemColumn, ushort mIndex)
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_UseItem() { nColumn = (ushort)itemColumn, nIndex = mIndex});
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_UseItemFailed, GameMsgType.MSG_S2C_RefreshItem);
    }

    /// <summary>
    /// Builds the confirmation text in this order: the start text, the coloured item name with its
    /// count and unit, then the "ItemCombine" joiner with the coloured currency name and amount,
    /// and finally the end text. For example, 2 of an item named X adds "X", "2" and the unit text.
    /// The item part needs the player and the item's static data, while the money part is added
    /// whenever the ring has a money cost.
    /// </summary>
    private void GetLevelUpConsume()
    {
        var mTextBuilder = new System.Text.StringBuilder();

        CItemReward mConsumeItem = null;
        CRewardMoneyElem mRewardMoney = null;
        if (CurrentNormalInfo != null && CurrentNormalInfo.m_RingInfoBase !=null)
        {
            mConsumeItem = CurrentNormalInfo.m_RingInfoBase.ConsumeItem;
            mRewardMoney = CurrentNormalInfo.m_RingInfoBase.RewardMoneyElem;
        }
        else if (CurSpecailInfo != null && CurSpecailInfo.m_RingInfoBase != null)
        {
            mConsumeItem = CurSpecailInfo.m_RingInfoBase.ConsumeItem;
            mRewardMoney = CurSpecailInfo.m_RingInfoBase.RewardMoneyElem;
        }
        mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_LevelUpStart"));
        var mPlayer = CommonLogicData.MainPlayer;
        if (mPlayer != null && mPlayer.RoleItem != null && mConsumeItem != null)
        {
            var mItemInfo = ItemDataMgr.GetByID(mConsumeItem.ItemId);
            if (mItemInfo != null)
            {
                mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_ConsumeColorStart"));
                mTextBuilder.Append(mItemInfo.m_strName);
                mTextBuilder.Append(mConsumeItem.Count.ToString());
                mTextBuilder.Append(SystemTips.GetTipsContent("ItemBag_Unit"));
                mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_ConsumeColorEnd"));
            }
        }
        if (mRewardMoney != null)
        {
            mTextBuilder.Append(SystemTips.GetTipsContent("ItemCombine"));
            mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_ConsumeColorStart"));
            mTextBuilder.Append(SystemTips.GetTipsContent(mRewardMoney.CurrencyTypeAssetsName));
            mTextBuilder.Append(mRewardMoney.m_nAmount);
            mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_ConsumeColorEnd"));
        }
        mTextBuilder.Append(SystemTips.GetTipsContent("WeddingRing_LevelUpEnd"));
        // Passing null for the second callback means declining closes the box and sends nothing.
        TipsBoxControl.ShowYesNoTipsBox(mTextBuilder.ToString(),RequestLevelUp,null);
    }

    /// <summary>
    /// The special ring is checked first. If neither info is set, the request goes out as a common
    /// ring with index 0.
    /// </summary>
    private void RequestReceiveRing()
    {
        bool isSpecial = false;
        int ringIndex = 0;
        if (CurSpecailInfo != null && CurSpecailInfo.m_RingInfoBase != null)
        {
            isSpecial = true;
            ringIndex = CurSpecailInfo.m_RingInfoBase.Index;
        }
        else if (CurrentNormalInfo != null && CurrentNormalInfo.m_RingInfoBase != null)
        {
            isSpecial = false;
            ringIndex = CurrentNormalInfo.m_RingInfoBase.Index;
        }
        NetworkMgr.SendMsg(new GameMsg_C2S_GetWeddingRing() {m_bSpecial = isSpecial, m_nIndex = ringIndex});
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetWeddingRingResult);
    }
    
    /// <summary>
    /// Selects the ring the same way as RequestReceiveRing and runs only after the confirmation
    /// from GetLevelUpConsume.
    /// </summary>
    private void RequestLevelUp()
    {
        bool isSpecial = false;
        int ringIndex = 0;
        if (CurSpecailInfo != null && CurSpecailInfo.m_RingInfoBase != null)
        {
            isSpecial = true;
            ringIndex = CurSpecailInfo.m_RingInfoBase.Index;
        }
        else if (CurrentNormalInfo != null && CurrentNormalInfo.m_RingInfoBase != null)
        {
            isSpecial = false;
            ringIndex = CurrentNormalInfo.m_RingInfoBase.Index;
        }
        NetworkMgr.SendMsg(new GameMsg_C2S_LevelUpWeddingRing() {m_bSpecial = isSpecial, m_nIndex = ringIndex});
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_LevelUpWeddingRingResult);
    }

    /// <summary>
    /// Disables both buttons, restores the receive label and clears the pending event, so a click
    /// does nothing until a Set*Btn method enables an action.
    /// </summary>
    private void ResetBtnState()
    {
        UIUtils.SetButtonEnable(m_PreViewBtn,false);
        UIUtils.SetButtonEnable(m_ReceiveBtn,false);
        UIUtils.LabelShow(m_BtnLabel,"WeddingRing_Receive");
        m_CurrentEvent = BtnEventType.None;
    }

    public void SetPreViewBtnState(bool state)
    {
        UIUtils.SetButtonEnable(m_PreViewBtn,state);
    }

    /// <summary>
    /// Every Set*Btn method shares m_ReceiveBtn and m_BtnLabel. The label changes even when state
    /// is false, so the last call decides what text is shown.
    /// </summary>
    public void SetReceiveBtnState(bool state)
    {
        if (state)
        {
            m_CurrentEvent = BtnEventType.Receive;
        }
        UIUtils.SetButtonEnable(m_ReceiveBtn,state);
        UIUtils.LabelShow(m_BtnLabel,"WeddingRing_Receive");
    }

    public void SetLevelUpBtn(bool state)
    {
        if (state)
        {
            m_CurrentEvent = BtnEventType.LevelUp;
        }
        UIUtils.SetButtonEnable(m_ReceiveBtn,state);
        UIUtils.LabelShow(m_BtnLabel,"WeddingRing_LevelUp");
    }

    public void SetGoToMallBtn(bool state)
    {
        if (state)
        {
            m_CurrentEvent = BtnEventType.GotoMall;
        }
        UIUtils.SetButtonEnable(m_ReceiveBtn,state);
        UIUtils.LabelShow(m_BtnLabel, "WeddingRing_GoToMall");
    }

    public void SetEquipBtn(bool state)
    {
        if (state)
        {
            m_CurrentEvent = BtnEventType.Equipment;
        }
        UIUtils.SetButtonEnable(m_ReceiveBtn, state);
        UIUtils.LabelShow(m_BtnLabel, "WeddingRing_Equipment");
    }

    /// <summary>
    /// Leaves m_CurrentEvent unchanged; because the button is disabled, the stale event cannot
    /// fire.
    /// </summary>
    public void SetHasEquipBtn()
    {
        UIUtils.SetButtonEnable(m_ReceiveBtn, false);
        UIUtils.LabelShow(m_BtnLabel, "WeddingRing_HasEquipment");
    }

    /// <summary>
    /// Only the current page is kept; the page count is not stored.
    /// </summary>
    public void OnUpdatePage(int curPage,int totalPage)
    {
        m_CurPage = curPage;
    }

    /// <summary>
    /// Also clears ReturnToRingUI, so a later refresh does not jump to the special tab.
    /// </summary>
    public void ClearData()
    {
        ClearRingItemData();
        WeddingRingData.ReturnToRingUI = false;
        m_CurrentEvent = BtnEventType.None;
        m_CurPage = 0;
        CurrentNormalInfo = null;
        CurSpecailInfo = null;
    }

    public void ShowTipsBlocking(bool isActive)
    {
        UIUtils.SetActive(m_TipsBlocking,isActive);
    }

    /// <summary>
    /// 解决婚戒UI缓存问题
    /// </summary>
    private void ClearRingItemData()
    {
        // Walks every cached grid cell, including cells not on the current page, and clears the
        // data of each one carrying a WeddingRing_Item. Cells without that component are skipped.
        if (m_OverlappedGrid != null)
        {
            WeddingRing_Item mGIItem = null;
            if (m_OverlappedGrid != null && m_OverlappedGrid.Unit != null && m_OverlappedGrid.Unit.ItemMgr != null)
            {
                DragpanelItemCache<OverlappedItemBase> mCacheBase = m_OverlappedGrid.Unit.ItemMgr.ItemCache;
                if (mCacheBase != null)
                {
                    for (int index = 0; index < mCacheBase.ItemList.Count; index++)
                    {
                        mGIItem = mCacheBase.ItemList[index].GetComponent<WeddingRing_Item>();
                        if (mGIItem != null)
                        {
                            mGIItem.ClearItemData();
                        }
                    }
                }
            }
        }
    }
}

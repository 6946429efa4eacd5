/*
 * Drives a three-tab window that lists pushed functions, daily quests and side quests, each in its
 * own paged grid. Showing or refreshing the window resets both quest filters, hooks the red-dot
 * callbacks and opens the push tab; hiding it unhooks them and clears the current tab. Tab clicks
 * rebuild a grid only when the tab changes, clearing the previous tab's item views first. Server
 * messages registered in Start refresh the visible grid, keeping the page that the grids last
 * reported through OnUpdatePage. Reward claims go out through RequestGetReward, and the server's
 * result shows the saved reward.
 */
using UnityEngine;
using PrideLor.Client.Common;
using System.Collections.Generic;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.MiShu;
using PrideLor.Client.Logic.MiShu;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Data;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Logic.Reward;

public class MiShuUI_Control : UIMenuWnd, IUpdatePageHandler
{
    [SerializeField]
    private GameObject m_PushFuncObj;
    [SerializeField]
    private GameObject m_DailyQuestObj;
    [SerializeField]
    private GameObject m_SideQuestObj;

    [SerializeField]
    private OverlappedGrid m_PushFuncOverlapped;
    [SerializeField]
    private OverlappedGrid m_DailyQusetOverlapped;
    [SerializeField]
    private OverlappedGrid m_SideQuestOverlapped;
    [SerializeField]
    private ActivenessUI_Controller m_ActivenessCtrl;

    [SerializeField]
    private UICheckboxExtern m_PushFuncExtern;
    [SerializeField]
    private UICheckboxExtern m_DailyQuestExtern;
    [SerializeField]
    private UICheckboxExtern m_SideQuestExtren;

    [SerializeField]
    private NewGuideMgr m_NewGuideMgr;

    [SerializeField]
    private PopListPanel m_dailySelector;
    [SerializeField]
    private PopListPanel m_branchSelector;

    [SerializeField]
    private GameObject m_DailyPointSprite;
    [SerializeField]
    private GameObject m_SidePointSprite;
    [SerializeField]
    private GameObject m_PushPointSprite;

    /// <summary>
    /// Which tab is built. None means no tab is built, so the next tab click always rebuilds.
    /// ClearDataByType reads this value to pick the grid whose items get cleared.
    /// </summary>
    private MiShuType m_CurPageType = MiShuType.None;
    /// <summary>
    /// The last page reported by any of the three grids, since each one passes this window as its
    /// page handler. Network refreshes show this page again after rebuilding.
    /// </summary>
    private int m_CurPage = 0;
    /// <summary>
    /// Reward saved by RequestGetReward and shown when the server reports success. It starts out
    /// empty.
    /// </summary>
    private RewardWithVipWndParam m_CurParam = new RewardWithVipWndParam(null, null, 0);

    public override UIFlag UIID
    {
        get { return UIFlag.ui_mishu; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        InitUI();
        base.OnShowWnd(wndData);
    }

    public override void OnRefreshWnd()
    {
        InitUI();
        base.OnRefreshWnd();
    }

    public override void OnHideWnd()
    {
        // These mirror the three registrations in InitUI, including RefreshQuestPoint on the push
        // event.
        PushFuncData.UnRegisterOnNewPush(RefreshPushPoint);
        QuestData.UnRegisterOnChangeReward(RefreshQuestPoint);
        PushFuncData.UnRegisterOnNewPush(RefreshQuestPoint);  
        ClearData();
        base.OnHideWnd();
    }

    public void RequestGetReward(ushort nCurMissionID, RewardWithVipWndParam curReward)
    {
        // Only the latest request's reward is kept. If a second claim is sent before the first
        // reply, the first reply shows the second reward.
        m_CurParam = curReward;
        GameMsg_C2S_GetReward msg = new GameMsg_C2S_GetReward();
        msg.m_nQuestID = nCurMissionID;
        NetworkMgr.SendMsg(msg);
    }

    public void OnClickClose()
    {
        // Closing during the final guide step, while that step is not complete, finishes it with
        // step 1 before the window closes.
        if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.TheGuideEnds)
        {
            FinishGuideStep(NewGuideStep.TheGuideEnds, 1);
        }
        UIMgr.CloseUI(this);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (m_NewGuideMgr != null)
        {
            m_NewGuideMgr.AddHideGuideDialogListener();
        }
        // Added here and removed in OnDisable, so the guide arrow event reaches this window only
        // while it is enabled.
        Messenger.AddListener("NewGuide_ShowGuideArrow", this.ShowNewGuide);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (m_NewGuideMgr != null)
        {
            m_NewGuideMgr.RemoveHideGuideDialogListener();
        }
        Messenger.RemoveListener("NewGuide_ShowGuideArrow", this.ShowNewGuide);
    }

    private void Start()
    {
        // These are registered once for the component's life. Quest and push messages refresh the
        // grids, the reward result shows the saved reward, and two replies open other windows that
        // return to this one.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewFunction, this.RefreshPushFuncItems);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptQuestResult, this.OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuestStateChanged, this.OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewQuest, this.OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestRewardResult, this.OnGetQuestRewardResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, this.OpenCatTreasureUI);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, this.OnSyncMagicArrayConfig);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestStateRes, this.OnRefreshBtnState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GET_MEDALINFO, this.OnRefreshBtnState);
    }

    private void InitUI()
    {
        // Both selectors go back to the None kind and reload their options before any grid is
        // built, so quest lists start from that kind.
        SetTaskCurIndex(EQuestType.EVERYDAY, EKindType.None);
        SetTaskCurIndex(EQuestType.NORMAL, EKindType.None);
        PushFuncData.RegisterOnNewPush(RefreshPushPoint);
        QuestData.RegisterOnChangeReward(RefreshQuestPoint);
        PushFuncData.RegisterOnNewPush(RefreshQuestPoint);     
        // Hides all three tabs and clears the current page, so OnClickPushFunc always rebuilds
        // the push tab, on a refresh too.
        SetGameObjActive(false, false, false);
        ClearData();
        // The push tab is the default. It also clears PushFuncData.HasNewPush, so the
        // RefreshPushPoint call below hides the push dot.
        OnClickPushFunc();
        ShowNewGuide();
        RefreshQuestPoint();
        RefreshPushPoint();
    }

    private void SetGameObjActive(bool openPushFunc, bool openDaily, bool sideQuest)
    {
        if (m_PushFuncObj != null)
        {
            m_PushFuncObj.SetActive(openPushFunc);
        }
        if (m_DailyQuestObj != null)
        {
            m_DailyQuestObj.SetActive(openDaily);
        }
        if (m_SideQuestObj != null)
        {
            m_SideQuestObj.SetActive(sideQuest);
        }
    }

    private void RefreshPushPoint()
    {
        UIUtils.SetActive(m_PushPointSprite, PushFuncData.HasNewPush);
    }

    private void RefreshQuestPoint()
    {
        // For example, HasNewDailyPush false with DailyRewardCount 2 still shows the daily dot,
        // because unclaimed rewards count too.
        bool isDailyActive = QuestData.HasNewDailyPush || (QuestData.DailyRewardCount > 0);
        UIUtils.SetActive(m_DailyPointSprite, isDailyActive);
        bool isSideQuestActive = QuestData.HasNewSidePush || (QuestData.SideRewardCount > 0);
        UIUtils.SetActive(m_SidePointSprite, isSideQuestActive);
    }

    private void OnChangeDailyTaskType(object index)
    {
        // The index argument is ignored; the list is chosen from the selector's own CurIndex.
        m_DailyQusetOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.EVERYDAY), this, this);
    }

    private void OnChangeBranchTaskType(object index)
    {
        m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
    }

    private void RequestActiveness()
    {
        GameMsg_C2S_GetActivenessData msg = new GameMsg_C2S_GetActivenessData();
        NetworkMgr.SendMsg(msg);
        // The wait targets the matching reply type.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetActivenessDataRes);
    }

    #region 右边按钮事件

    void OnClickPushFunc()
    {
        // Order matters here. The new grid is built and the previous tab's items are cleared while
        // m_CurPageType still names the old tab, and only then is the new type recorded.
        if (m_CurPageType != MiShuType.PushFunc)
        {
            SetGameObjActive(true, false, false);
            RefreshPushFuncGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.PushFunc;
        }
        if (m_PushFuncExtern != null)
        {
            m_PushFuncExtern.CheckedInstantly = true;
        }
        // Viewing the tab clears its new-push flag, which RefreshPushPoint uses for the dot.
        PushFuncData.HasNewPush = false;
    }

    void OnClickDailyQuest()
    {
        // Activeness is requested on every click, even when the daily tab is already current.
        RequestActiveness();
        if (m_CurPageType != MiShuType.DailyQuset)
        {
            SetGameObjActive(false, true, false);
            RefreshDailyGrid();
            if (m_ActivenessCtrl != null)
            {
                m_ActivenessCtrl.InitActivenessUI();
            }
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.DailyQuset;
        }
        if (m_DailyQuestExtern != null)
        {
            m_DailyQuestExtern.CheckedInstantly = true;
        }
        // Guide step 6 completes on the daily tab and step 8 on the side tab, and then the next
        // guide prompt is shown.
        if (IsCompleteMiShu())
        {
            FinishGuideStep(NewGuideStep.Mishu, 6);
            ShowNewGuide();
        }
        QuestData.HasNewDailyPush = false;
    }

    void OnClickSideQuest()
    {
        if (m_CurPageType != MiShuType.SideQuest)
        {
            SetGameObjActive(false, false, true);
            RefreshSideGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.SideQuest;
        }
        if (m_SideQuestExtren != null)
        {
            m_SideQuestExtren.CheckedInstantly = true;
        }
        if (IsCompleteMiShu())
        {
            FinishGuideStep(NewGuideStep.Mishu, 8);
            ShowNewGuide();
        }
        QuestData.HasNewSidePush = false;
    }

    #endregion

    private void ClearData()
    {
        // Resetting to None makes the next tab click rebuild its grid.
        ClearDataByType(m_CurPageType);
        m_CurPageType = MiShuType.None;
    }

    private void ClearDataByType(MiShuType type)
    {
        // Any other type, such as None, clears nothing.
        switch (type)
        {
            case MiShuType.PushFunc:
                {
                    ClearPushFuncData();
                    break;
                }
            case MiShuType.DailyQuset:
                {
                    ClearDailyItemData();
                    if (m_ActivenessCtrl != null)
                    {
                        m_ActivenessCtrl.ClearActiveness();
                    }
                    break;
                }
            case MiShuType.SideQuest:
                {
                    ClearSideItemData();
                    break;
                }
        }
    }

    private void RefreshPushFuncGrid()
    {
        if (m_PushFuncOverlapped != null && PushFuncData.CurFuncList != null)
        {
            m_PushFuncOverlapped.RefreshGrid(PushFuncData.CurFuncList, this, this);
        }
    }

    private void RefreshPushFuncItems(GameMsgBase msgBase)
    {
        // The page is copied before RefreshGrid so the page shown before the rebuild is restored
        // afterwards.
        if (m_PushFuncObj.activeSelf && m_PushFuncOverlapped != null)
        {
            int nowPage = m_CurPage;
            m_PushFuncOverlapped.RefreshGrid(PushFuncData.CurFuncList, this, this);
            m_PushFuncOverlapped.ShowPage(nowPage);
        }
    }

    private void OnUpdateQuestItem(GameMsgBase msgBase)
    {
        RefreshCurGridByPage();
    }

    private void OnGetQuestRewardResult(GameMsgBase msgBase)
    {
        GameMsg_S2C_GetQuestRewardResult toMsg = msgBase as GameMsg_S2C_GetQuestRewardResult;
        // A message of another type skips both branches, but the quest state request below is
        // still sent.
        if (toMsg != null)
        {
            // A result of 0 refreshes the grid and shows the reward saved by RequestGetReward. Any
            // other value shows an error tip.
            if (toMsg.m_nResult == 0)
            {
                RefreshCurGridByPage();
                UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, m_CurParam);
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Quest_HaveRewardError"), null);
            }
        }
        //刷新任务完成状态
        List<ushort> list = new List<ushort>();
        // All quest IDs from QuestData are sent. The MSG_S2C_GetQuestStateRes reply goes to
        // OnRefreshBtnState.
        QuestData.GetQuests(ref list);
        GameMsg_C2S_GetQuestState msg = new GameMsg_C2S_GetQuestState();
        msg.m_QuestIDList.AddRange(list);
        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetQuestStateRes);
    }

    private void OpenCatTreasureUI(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_mishu, null, UIFlag.ui_mishu);
    }

    private void OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_magicarray, UIFlag.ui_mishu, null, UIFlag.ui_mishu);
    }

    private void OnRefreshBtnState(GameMsgBase msg)
    {
        // Only the visible quest tab updates its item states in place. The push tab ignores these
        // replies.
        if (m_CurPageType == MiShuType.DailyQuset)
        {
            RefreshDailyItems();
        }
        else if (m_CurPageType == MiShuType.SideQuest)
        {
            RefreshSideItems();
        }
    }

    private List<ushort> GetCurTaskListBySelector(EQuestType taskType)
    {
        int curIndex = GetTaskCurIndex(taskType);
        
        // If the selected kind yields a null or empty list, the selector is reset to None and that
        // list is used instead. For example, with the daily selector on a kind that has no quests,
        // the selector falls back to None and reloads its options. If even that list is null, an
        // empty list is returned, so callers never pass null to a grid.
        List<ushort> MissionList = QuestData.GetQuestListByType(taskType, (EKindType)curIndex);
        if (MissionList == null || MissionList.Count == 0)
        {
            SetTaskCurIndex(taskType, EKindType.None);
            MissionList = QuestData.GetQuestListByType(taskType, EKindType.None);
        }
        if (MissionList == null)
        {
            MissionList = new List<ushort>();
        }
        return MissionList;
    }

    /// <summary>
    /// 获取当前筛选类型
    /// </summary>
    private int GetTaskCurIndex(EQuestType taskType)
    {
        // Returns 0 when the selector is missing or the type is neither EVERYDAY nor NORMAL.
        int curIndex = 0;
        if (taskType == EQuestType.EVERYDAY)
        {
            if (null != m_dailySelector)
            {
                curIndex = m_dailySelector.CurIndex;
            }
        }
        else if (taskType == EQuestType.NORMAL)
        {
            if (null != m_branchSelector)
            {
                curIndex = m_branchSelector.CurIndex;
            }
        }
        return curIndex;                
    }
    /// <summary>
    /// 分支或日常任务筛选类型切换时间
    /// </summary>
    private void SetTaskCurIndex(EQuestType taskType, EKindType t)
    {
        if (taskType == EQuestType.EVERYDAY)
        {
            if (null != m_dailySelector)
            {
                // The kind is stored as a byte index, and the option list is reloaded on every
                // call.
                m_dailySelector.CurIndex = (byte)t;
                m_dailySelector.OptionDic = QuestData.GetTaskOptionsStrList(EQuestType.EVERYDAY);
            }
        }
        else if (taskType == EQuestType.NORMAL)
        {
            if (null != m_branchSelector)
            {
                m_branchSelector.CurIndex = (byte)t;
                m_branchSelector.OptionDic = QuestData.GetTaskOptionsStrList(EQuestType.NORMAL);
            }
        }
    }

    private void RefreshCurGridByPage()
    {
        // The same shared page value is restored on whichever quest grid is rebuilt.
        int nowPage = m_CurPage;
        if (m_CurPageType == MiShuType.DailyQuset)
        {            
            // A rebuild happens only while the tab's object is active and its quest list exists.
            if (m_DailyQuestObj.activeSelf && m_DailyQusetOverlapped != null && QuestData.DailyQuestList != null)
            {
                m_DailyQusetOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.EVERYDAY), this, this);
                m_DailyQusetOverlapped.ShowPage(nowPage);
            }
        }
        else if (m_CurPageType == MiShuType.SideQuest)
        {
            if (m_SideQuestObj.activeSelf && m_SideQuestOverlapped != null && QuestData.SideQuestList != null)
            {
                m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
                m_SideQuestOverlapped.ShowPage(nowPage);
            }
        }
    }

    private void RefreshDailyGrid()
    {
        if (m_DailyQusetOverlapped != null && QuestData.DailyQuestList != null)
        {
            m_DailyQusetOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.EVERYDAY), this, this);
        }
    }

    private void RefreshDailyItems()
    {
        if (m_DailyQusetOverlapped != null)
        {
            // RefreshState updates the existing items without rebuilding the grid.
            m_DailyQusetOverlapped.RefreshState();
        }
    }

    private void RefreshSideGrid()
    {
        if (m_SideQuestOverlapped != null && QuestData.SideQuestList != null)
        {
            m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
        }
    }

    private void RefreshSideItems()
    {
        if (m_SideQuestOverlapped != null)
        {
            m_SideQuestOverlapped.RefreshState();
        }
    }

    private void ClearPushFuncData()
    {
        PushFuncItem item = null;
        // Walks the grid's cached item views and clears each PushFuncItem. Views without that
        // component are skipped.
        if (m_PushFuncOverlapped != null && m_PushFuncOverlapped.Unit != null &&
            m_PushFuncOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> itemCache = m_PushFuncOverlapped.Unit.ItemMgr.ItemCache;
            if (itemCache != null)
            {
                for (int i = 0; i < itemCache.ItemList.Count; i++)
                {
                    item = itemCache.ItemList[i].GetComponent<PushFuncItem>();
                    if (item != null)
                    {
                        item.ClearData();
                    }
                }
            }
        }
    }

    private void ClearDailyItemData()
    {
        DailyQuestItem item = null;
        if (m_DailyQusetOverlapped != null && m_DailyQusetOverlapped.Unit != null &&
            m_DailyQusetOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> itemCache = m_DailyQusetOverlapped.Unit.ItemMgr.ItemCache;
            if (itemCache != null)
            {
                for (int i = 0; i < itemCache.ItemList.Count; i++)
                {
                    item = itemCache.ItemList[i].GetComponent<DailyQuestItem>();
                    if (item != null)
                    {
                        item.ClearItemData();
                    }
                }
            }
        }
    }

    private void ClearSideItemData()
    {
        // The side quest grid uses DailyQuestItem views as well, and they are cleared the same
        // way.
        DailyQuestItem item = null;
        if (m_SideQuestOverlapped != null && m_SideQuestOverlapped.Unit != null &&
            m_SideQuestOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> itemCache = m_SideQuestOverlapped.Unit.ItemMgr.ItemCache;
            if (itemCache != null)
            {
                for (int i = 0; i < itemCache.ItemList.Count; i++)
                {
                    item = itemCache.ItemList[i].GetComponent<DailyQuestItem>();
                    if (item != null)
                    {
                        item.ClearItemData();
                    }
                }
            }
        }
    }

    private void ShowNewGuide()
    {
        // The guide shows only when the guide step is not complete and it is either Mishu or
        // TheGuideEnds.
        if (IsCompleteMiShu()||IsCompleteEndGuide())
        {
            if (m_NewGuideMgr != null)
            {
                m_NewGuideMgr.ShowCurNewGuide();
            }
        }
    }

    private void FinishGuideStep(NewGuideStep guideType, byte step)
    {
        // This uses the same gate as ShowNewGuide, so steps are finished only during those two
        // guide stages.
        if (IsCompleteMiShu() || IsCompleteEndGuide())
        {
            if (m_NewGuideMgr != null)
            {
                m_NewGuideMgr.FinishiGuide(guideType,step);
            }
        }
    }

    private bool IsCompleteMiShu()
    {
        return !NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.Mishu;
    }

    private bool IsCompleteEndGuide()
    {
        return !NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.TheGuideEnds;
    }

    public void OnUpdatePage(int curPage, int totalPage)
    {
        // totalPage is ignored. Whichever grid reports last sets the page that later refreshes
        // restore.
        m_CurPage = curPage;
    }
}

/*
 * Renders one quest row in an overlapped grid from a boxed ushort quest ID: title, joined
 * condition text, type label, progress bar, button state, recommend marker and a paged reward
 * sub-grid. InitItem looks up the quest's live state and its local definition, then RefreshItem
 * redraws everything. Inside RefreshItem the condition text is built before the progress bar,
 * because building it also sums the completed and required counts that SetProgressState reads.
 * Button clicks forward to the MiShuUI_Control handed in through SetOverlappedItemCtrl, and
 * ClearItemData empties the reward sub-items before dropping the quest.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using PrideLor.Client.Network;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.MiShu;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Reward;
/// <summary>
/// 秘书任务ITem
/// </summary>
public class DailyQuestItem : OverlappedItemBase 
{
    [SerializeField]
    private UILabel m_QuestTitle;
    [SerializeField]
    private UILabel m_Condition;
    [SerializeField]
    private UILabel m_QuestType;
    [SerializeField]
    private UILabel m_Progress;
    [SerializeField]
    private UISprite m_ProgressSpreite;
    [SerializeField]
    private GameObject m_PregressObj;
    [SerializeField]
    private GameObject m_GetRewardBtn;
    [SerializeField]
    private UIImageButton m_JumpBtn;
    [SerializeField]
    private UILabel m_GetRewardLbl;
    [SerializeField]
    private GameObject m_Recommend;
    [SerializeField]
    private OverlappedGrid m_RewardOverlapped;
    [SerializeField]
    private GoToTargetControl m_GoToControl;

    /// <summary>
    /// Set by SetOverlappedItemCtrl; stays null when the control passed in is not a
    /// MiShuUI_Control, and then closing and reward requests do nothing.
    /// </summary>
    private MiShuUI_Control m_MiShuCtrl;

    private QuestItem m_CurQuestItem;
    private CQuestDocNew m_CurQuestDoc; 

    private ushort m_QuestID;

    /// <summary>
    /// Sums over all of the quest's completion conditions, reset and filled by
    /// GetQuestConditionString and read by SetProgressState.
    /// </summary>
    private float nCompleteCount = 0f;
    private float nRequireCount = 0f;

    /// <summary>
    /// Bar size in local units at 100% progress, applied to the sprite's y scale.
    /// </summary>
    [SerializeField]
    private float m_SpriteLength = 250;

    /// <summary>
    /// 初始化ITem
    /// </summary>
    /// <param name="data"></param>
    public override void InitItem(object data)
    {
        // The unboxing cast throws InvalidCastException unless data is a boxed ushort.
        m_QuestID = (ushort)data;
        m_CurQuestItem = QuestData.GetQuestByID(m_QuestID); 
        m_CurQuestDoc = QuestData.GetLocalDataByID(m_QuestID);
        RefreshItem();
    }


    public override void OnHideItem()
    {
    }

    public override void DestroyItem()
    {
    }
    /// <summary>
    /// 设置Ctrl
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="grid"></param>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        this.m_MiShuCtrl = ctrl as MiShuUI_Control;
    }


    #region 刷新Item数据
    public override void RefreshItem()
    {
        if (m_CurQuestItem != null)
        {
            if (m_QuestTitle != null)
            {
                m_QuestTitle.text = m_CurQuestItem.m_strName;
            }

            if (m_Condition != null)
            {
                // Also recomputes nCompleteCount and nRequireCount, which SetProgressState just
                // below depends on.
                m_Condition.text = GetQuestConditionString(m_CurQuestDoc, m_CurQuestItem);
            }

            if (m_QuestType != null)
            {
                // The tip key is built from the type number, so type 2 reads "Quest_TypeName_2".
                m_QuestType.text = SystemTips.GetTipsContent("Quest_TypeName_" + m_CurQuestItem.m_nType.ToString());
            }

           

            SetProgressState(m_CurQuestItem);

            SetBtnState(m_CurQuestItem);

            SetRecommendState();

            RefreshRewardGrid();
        }
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearItemData()
    {
        // Reward sub-items are cleared first, while the grid they live in is still reachable.
        ClearDailyRewardData();
        m_CurQuestItem = null;
        m_CurQuestDoc = null;
        m_QuestID = 0;
        nCompleteCount = 0;
        nRequireCount = 0;
    }
    /// <summary>
    /// 设置推荐状态
    /// </summary>
    private void SetRecommendState()
    {
        if (m_Recommend != null && m_CurQuestItem != null)
        {
            m_Recommend.SetActive(m_CurQuestItem.m_IsRecommend);
        }
    }
    /// <summary>
    /// 设置按钮状态
    /// </summary>
    /// <param name="qItem"></param>
    private void SetBtnState(QuestItem qItem)
    {
        if (qItem != null && m_GetRewardBtn != null && m_JumpBtn != null)
        {
            // States below 4 show the jump button; state 4 shows the Quest_CanGetReward tip and 5
            // the Quest_HasGetReward tip, while any other value of 4 or more shows the reward
            // button with a null label text.
            if (qItem.m_nState < 4)
            {
                m_GetRewardBtn.SetActive(false);
                m_JumpBtn.gameObject.SetActive(true);
                m_JumpBtn.isEnabled = true;
                // The jump button stays visible but disabled when jumping is not currently
                // allowed.
                if (!QuestData.CanJump)
                {
                    m_JumpBtn.isEnabled = false;
                }
            }
            else if (qItem.m_nState >= 4)
            {
                m_GetRewardBtn.SetActive(true);
                m_JumpBtn.gameObject.SetActive(false);
                string tipContent = null;
                if (qItem.m_nState == 5)
                {
                    tipContent = SystemTips.GetTipsContent("Quest_HasGetReward");
                }
                else if (qItem.m_nState == 4)
                {
                    tipContent = SystemTips.GetTipsContent("Quest_CanGetReward");
                }
                if (m_GetRewardLbl != null)
                {
                    m_GetRewardLbl.text = tipContent;
                }
                
            }
            // A NoJump target hides the jump button whatever the state, after the branch above
            // may have shown it.
            if (qItem.m_JumpTarget == (byte)JumpType.NoJump)
            {
                m_JumpBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置进度状态
    /// </summary>
    /// <param name="qItem"></param>
    private void SetProgressState(QuestItem qItem)
    {
        float percent = 0.0f;
        // A quest with a zero required total hides the whole progress group.
        if (nRequireCount != 0)
        {
            if (m_PregressObj != null && qItem != null )
            {
                // Over-completion is clamped, so 7 of 5 reads "5/5".
                if (nCompleteCount > nRequireCount)
                {
                    nCompleteCount = nRequireCount;
                }
                // For example 3 of 5 gives 0.6, and with the default 250 units the bar's y scale
                // becomes 150.
                percent = nCompleteCount / nRequireCount;
                if (m_Progress != null)
                {
                    m_Progress.text = nCompleteCount.ToString() + "/" + nRequireCount.ToString();
                }

                // States of 4 or more force a full bar, while the label still shows the raw
                // counts.
                if (qItem.m_nState >= 4)
                {
                    percent = 1;
                }

                if (m_ProgressSpreite != null)
                {
                    Vector3 localScale = m_ProgressSpreite.transform.localScale;
                    if (percent == 0)
                    {
                        // No progress keeps a 1-unit sliver instead of a zero scale.
                        localScale.y = 1.0f;
                    }
                    else
                    {
                        localScale.y = m_SpriteLength * percent;
                    }
   

                    m_ProgressSpreite.transform.localScale = localScale;

                }
                m_PregressObj.SetActive(true);
            }
        }
        else
        { 
           m_PregressObj.SetActive(false);
       }
    }

    /// <summary>
    /// 获取通过条件字符串
    /// </summary>
    /// <param name="qDoc"></param>
    /// <param name="qItem"></param>
    /// <returns></returns>
    private string GetQuestConditionString(CQuestDocNew qDoc, QuestItem qItem)
    {
        string resultStr = string.Empty;
        // cs_End separates conditions; cs_EndAll closes the whole text.
        string endChar = CompleteString.Instance.cs_End;
        string endStr = CompleteString.Instance.cs_EndAll;
        Dictionary<Quest_Complete_Type, IQuestComplete> completes = qDoc.Complete;
       
        StringBuilder condition = new StringBuilder();
        // Reset here, so each refresh recomputes the counts rather than adding to the previous
        // totals.
        nCompleteCount = 0;
        nRequireCount = 0;

        // Counts add up across conditions, so conditions at 2/3 and 1/2 show as 3/5 on one bar.
        foreach (KeyValuePair<Quest_Complete_Type, IQuestComplete> curOne in completes)
        {
            IQuestComplete qComplete = curOne.Value;
            if (qComplete != null)
            {
                condition.Append(Quest_Uitl.GetCompleteString(qComplete, qItem));
                condition.Append(endChar);

                nCompleteCount += Quest_Uitl.GetCompleteCount(qComplete, qItem);
                nRequireCount += Quest_Uitl.GetTargetCount(qComplete, qItem);
            }

        }
        if (condition.Length > 0)
        {
            // TrimEnd strips every trailing character in the separator's character set, not the
            // separator string as a unit, before the closing text is added.
            resultStr = condition.ToString().TrimEnd(CompleteString.Instance.cs_End.ToCharArray());
            resultStr += endStr;
        }
        return resultStr;

    }
    #endregion

    #region 刷新奖励列表
    private void RefreshRewardGrid()
    {
        if (m_RewardOverlapped != null && m_CurQuestDoc != null)
        {
            // Reward entries are filtered by the main player's sex type, and this item is passed
            // to the grid as its controller.
            m_RewardOverlapped.RefreshGrid<object>(m_CurQuestDoc.GetRewardInfoList(CommonLogic.GetMainPlayerSexType()), this, null);
        }
    }
    #endregion

    #region 获取vip奖励数据
    /// <summary>
    /// Builds the reward window parameter sent with the claim request, gathering every reward entry
    /// into a single RewardItemAndMoney.
    /// </summary>
    private RewardWithVipWndParam GetShowRewardData()
    {
        string title = SystemTips.GetTipsContent("RewardWithVip_Title");
        string content = SystemTips.GetTipsContent("RewardWithVip_Content");
        byte wndType = (byte)RewardWndType.RewardWithVip;
        RewardWithVipWndParam showVip = new RewardWithVipWndParam(title, content, wndType);
        List<RewardItemAndMoney> rewardImtAndMoneyList = new List<RewardItemAndMoney>();
        RewardItemAndMoney rewardImtAndMoney = new RewardItemAndMoney();
        if (m_CurQuestDoc != null)
        {
            CQuestNumerical questNumerical = null;
            CQuestItem qItem = null;
            QuestMedalItem questMedal = null;

            List<RewardItemElem> rewardImtElems = new List<RewardItemElem>();
            RewardItemElem rewardImtElem = null;

            List<object> rewardInfoList = m_CurQuestDoc.GetRewardInfoList(CommonLogic.GetMainPlayerSexType());
            // Each entry is tested against all three reward types; numerical values accumulate,
            // items go into a list, and only the last medal's ID is kept.
            for (int i = 0; i < rewardInfoList.Count; i++)
            {
                object obj = rewardInfoList[i];
                questNumerical = obj as CQuestNumerical;
                qItem = obj as CQuestItem;
                questMedal = obj as QuestMedalItem;
                if (questNumerical != null)
                {
                    rewardImtAndMoney.AddNumericalReward(questNumerical.m_ItemType, questNumerical.Value);
                    // Overwritten by each numerical or medal entry, so the last such entry decides
                    // the VIP reward type.
                    rewardImtAndMoney.m_nRewardType = questNumerical.m_IsVIP ? (byte)1 : (byte)0;
                }
                if (qItem != null)
                {
                    rewardImtElem = new RewardItemElem();
                    rewardImtElem.m_nItemID = qItem.ItemID;
                    rewardImtElem.m_nCount = qItem.QuantityRequired;
                    rewardImtElem.m_nMatune = qItem.ValidTime;
                    rewardImtElems.Add(rewardImtElem);
                }

                if (questMedal != null)
                {
                    rewardImtAndMoney.m_nMedalID = questMedal.m_MedalId;
                    rewardImtAndMoney.m_nRewardType = questMedal.m_IsVIP ? (byte)1 : (byte)0;
                }
            }
            rewardImtAndMoney.m_ListRewardItems = rewardImtElems;
            rewardImtAndMoneyList.Add(rewardImtAndMoney);
            showVip.SetReward(rewardImtAndMoneyList);
        }
        // Returned even without a quest definition, holding only title, content and window type.
        return showVip;

    }
    #endregion

    #region Bottom Button Click Event
    /// <summary>
    /// 监听跳转按钮
    /// </summary>
    private void OnClickGoToBtn()
    {
        if (m_CurQuestItem != null)
        {
            // When the target screen is already open, a house target over the lobby or a scene
            // target over the world view, the secretary window is closed instead of jumping.
            if ((m_CurQuestItem.m_JumpTarget == (byte)JumpType.HouSe_Type && UIMgr.IsUIShowing(UIFlag.ui_lobby)) || (m_CurQuestItem.m_JumpTarget == (byte)JumpType.Sence_Type && UIMgr.IsUIShowing(UIFlag.ui_world)))
            {
                if (m_MiShuCtrl != null)
                {
                    m_MiShuCtrl.OnClickClose();
                }
            }
            else if (m_GoToControl != null)
            {
                m_GoToControl.GotoTarget((JumpType)m_CurQuestItem.m_JumpTarget);
            }
        }
      
    }

    /// <summary>
    /// 监听下一个按钮
    /// </summary>
    private void OnClickNext()
    {
        if (m_RewardOverlapped != null)
        {
            // Pages the reward sub-grid forward; OnClickPre pages it back.
            m_RewardOverlapped.ShowNext();
        }
    }

    /// <summary>
    /// 监听上一个按钮
    /// </summary>
    private void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        } 
    }
    /// <summary>
    /// 监听获取奖励按钮
    /// </summary>
    private void OnClickGetReward()
    {
        if (m_MiShuCtrl != null && m_CurQuestItem != null)
        {
            RewardWithVipWndParam showRewardVip = GetShowRewardData();
            // The claim goes through the secretary control together with the window data to show.
            m_MiShuCtrl.RequestGetReward(m_CurQuestItem.m_nQuestID, showRewardVip);
        }
    }
    #endregion

    #region 关闭时清除数据
    /// <summary>
    /// 清除奖励数据
    /// </summary>
    private void ClearDailyRewardData()
    {
        // Walks the reward grid's cached item objects and clears the data of each one carrying a
        // DailyRewardItem.
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            var itemCache = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            DailyRewardItem rewardItem = null;
            if (itemCache != null)
            {
                for (int i = 0; i < itemCache.ItemList.Count; i++)
                {
                    rewardItem = itemCache.ItemList[i].GetComponent<DailyRewardItem>();
                    if (rewardItem != null)
                    {
                        rewardItem.ClearData();
                    }
                }
            }
        }
    }


    #endregion

}

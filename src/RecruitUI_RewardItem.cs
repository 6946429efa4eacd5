/*
 * Shows one recruit reward row: a title with the required cumulative count, a claim button whose
 * label and enabled state follow the received flag, and a grid of goods items with an optional
 * money item. InitRecruitItem stores the reward info and type. The claim button sends a request
 * built from them. RefreshItem rereads the stored info's flag when the recruit window passes on
 * the success reply.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;

public class RecruitUI_RewardItem : CacheItemBase
{
    #region Defines

    [SerializeField]
    UILabel m_ItemTitleLabel;
    [SerializeField]
    UILabel m_RewardBtnLabel;
    [SerializeField]
    UIImageButton m_RewardBtn;

    [SerializeField]
    UISimpleGrid m_ItemGrid;
    [SerializeField]
    GameObject m_ItemPrefab;
    #endregion

    #region Field

    /// <summary>
    /// Reused by RefreshItem and the claim request. RecruitUI_RewardItemList reads it through
    /// CurrentRewardInfo to match levels.
    /// </summary>
    BindInvCodeRewardInfo m_CurrentInfo;

    public BindInvCodeRewardInfo CurrentRewardInfo
    {
        get { return m_CurrentInfo; }
    }


    RecruitRewardType m_CurrentRewardType;

    DragpanelItemCache<GlobUI_GoodsItem> m_ItemCache;

    #endregion

    #region Functions

    public void InitRecruitItem(BindInvCodeRewardInfo info, RecruitRewardType rewardType)
    {
        if (info != null)
        {
            m_CurrentRewardType = rewardType;
            m_CurrentInfo = info;
            // For a type other than these two, the previous title text stays.
            if (rewardType == RecruitRewardType.Acclumulate)
            {
                m_ItemTitleLabel.text = SystemTips.GetTipsContent("Recruit_AccumulateRewardTitle", string.Empty, info.m_nCumulation.ToString());
            }
            else if (rewardType == RecruitRewardType.Cycle)
            {
                m_ItemTitleLabel.text = SystemTips.GetTipsContent("Recruit_CycleRewardTitle", string.Empty, info.m_nCumulation.ToString());
            }
            // The received flag is cast to RecruitRewardFlag. A value matching none of the three
            // handled flags leaves the button unchanged.
            SetRewardButton((RecruitRewardFlag)info.m_nReceivedFlag);
            InitItemList(info.m_listItem, info.m_nMoney);
        }
    }

    public void RefreshItem()
    {
        // Reads the flag from the same info object passed to InitRecruitItem, so the button shows
        // that object's current value.
        SetRewardButton((RecruitRewardFlag)m_CurrentInfo.m_nReceivedFlag);
    }

    void SetRewardButton(RecruitRewardFlag flag)
    {
        // The button is enabled only for Recivied. UnRecivied and HaveReward disable it, and
        // HaveReward also switches the label text.
        if (flag == RecruitRewardFlag.UnRecivied)
        {
            m_RewardBtnLabel.text = SystemTips.GetTipsContent("Recruit_Reward_Button_Reward");
            m_RewardBtn.isEnabled = false;
        }
        else if (flag == RecruitRewardFlag.Recivied)
        {
            m_RewardBtnLabel.text = SystemTips.GetTipsContent("Recruit_Reward_Button_Reward");
            m_RewardBtn.isEnabled = true;
        }
        else if (flag == RecruitRewardFlag.HaveReward)
        {
            m_RewardBtnLabel.text = SystemTips.GetTipsContent("Recruit_Reward_Button_HaveReward");
            m_RewardBtn.isEnabled = false;
        }
    }

    void InitItemList(List<RewardItemElem> itemList, int money)
    {
        if (m_ItemCache == null)
        {
            // Created once with the item prefab and grid, then reset on every call before filling.
            m_ItemCache = new DragpanelItemCache<GlobUI_GoodsItem>(m_ItemPrefab, m_ItemGrid);
        }
        m_ItemCache.ResetCache();

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                GlobUI_GoodsItem ui = m_ItemCache.OccupyItem();
                if (ui != null)
                {
                    ui.InitGlobItem(itemList[i].m_nItemID, itemList[i].m_nCount, itemList[i].m_nMatune);
                }
            }
        }

        // A nonzero money amount adds one more goods item after the listed items. Zero adds none.
        if (money != 0)
        {
            GlobUI_GoodsItem ui = m_ItemCache.OccupyItem();
            if (ui != null)
            {
                ui.InitMoney(money);
            }
        }
    }

    #endregion

    #region Event

    void OnRewardClickEvent()
    {
        if (m_CurrentInfo != null)
        {
            // The request carries this row's reward type as a byte and the info's level. The row
            // itself changes only when the success reply arrives.
            GameMsg_C2S_GetInvitationInviterReward send = new GameMsg_C2S_GetInvitationInviterReward();
            send.m_nType = (byte)m_CurrentRewardType;
            send.m_nLevel = m_CurrentInfo.m_nLevel;
            NetworkMgr.SendMsg(send);
        }
    }

    #endregion
}

/*
 * Lists recruit reward rows. InitRewardList occupies one cached RecruitUI_RewardItem per non-null
 * dictionary value, then repositions the grid. RefreshRewardItem walks the cached items and
 * refreshes the ones that match a level. The cache is created in InitRewardList, so
 * RefreshRewardItem needs that call to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic.Activity;

public class RecruitUI_RewardItemList : MonoBehaviour
{
    #region Defines
    
    [SerializeField]
    UIGrid m_RewardItemGrid;
    [SerializeField]
    GameObject m_RewardItemPrefab;

    ItemCache<RecruitUI_RewardItem> m_ItemCache;

    #endregion

    #region Functions

    //初始化列表
    public void InitRewardList(RecruitRewardType rewardType, Dictionary<byte, PrideLor.Client.Network.Activity.BindInvCodeRewardInfo> rewardData)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new ItemCache<RecruitUI_RewardItem>(m_RewardItemPrefab, m_RewardItemGrid.transform);
        }
        m_ItemCache.ResetCache();

        // Rows follow the dictionary's enumeration order of values, not a sort by key.
        foreach (var reward in rewardData.Values)
        {
            if (reward != null)
            {
                RecruitUI_RewardItem rewardItem = m_ItemCache.OccupyItem();
                if (rewardItem != null)
                {
                    rewardItem.InitRecruitItem(reward, rewardType);
                }
            }
        }
        // Repositioned after filling, so the grid lays out the rows just occupied.
        m_RewardItemGrid.Reposition();
    }


    //刷新当前奖励
    public void RefreshRewardItem(RecruitRewardType recruitRewardType, byte level)
    {
        int count = m_ItemCache.ItemList.Count;
        for (int i = 0; i < count; i++)
        {
            RecruitUI_RewardItem item = m_ItemCache.ItemList[i];
            if (item != null)
            {
                if (item.CurrentRewardInfo != null)
                {
                    // Only active items whose stored level equals the given level are refreshed.
                    // Inactive ones keep their old button state.
                    if (item.gameObject.activeSelf && item.CurrentRewardInfo.m_nLevel == level)
                    {
                        item.RefreshItem();
                    }
                }
            }
            else
            {
                Debug.LogError("RecruitUI_RewardItemList RefreshRewardItem failed.RecruitUI_RewardItem can not be null.");
            }
        }        
    }
    #endregion
}

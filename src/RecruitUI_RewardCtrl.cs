/*
 * Runs the recruit reward panel. InitRewards sets the title and fills the item list from
 * RecruitData's accumulate or cycle rewards, according to the type. RefreshReward passes a claimed
 * level to the list so that item's button updates.
 */
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Activity;
using UnityEngine;


public class RecruitUI_RewardCtrl : MonoBehaviour
{
    #region Defines

    [SerializeField]
    UILabel m_TitleLabel;
    [SerializeField]
    UILabel m_SubTitleLabel;

    [SerializeField]
    GameObject m_SubTitleObejct;
    
    [SerializeField]
    RecruitUI_RewardItemList m_RewardItemList;

    #endregion

    #region Functions

    public void InitRewards(RecruitRewardType rewardType)
    {
        if (rewardType == RecruitRewardType.Acclumulate)
        {
            m_TitleLabel.text = SystemTips.GetTipsContent("Recruit_AccumulateTitle");
            m_SubTitleObejct.SetActive(true);
            // Only accumulate rewards show a subtitle. The current invited-people count is
            // inserted into its tip.
            m_SubTitleLabel.text = SystemTips.GetTipsContent("Recruit_AccumulateSubTitle", string.Empty, RecruitData.m_nInvitePeopNum.ToString());

            m_RewardItemList.InitRewardList(rewardType, RecruitData.m_AcculumateRewardDic);
        }
        else if (rewardType == RecruitRewardType.Cycle)
        {
            m_TitleLabel.text = SystemTips.GetTipsContent("Recruit_CycleTitle");
            m_SubTitleObejct.SetActive(false);

            m_RewardItemList.InitRewardList(rewardType, RecruitData.m_CycleRewardList);
        }
        else
        {
            // Any other type logs a warning and leaves the panel as it was.
            Debug.LogWarning("Unknown recruit reward item.Please check it.");
        }        
    }

    //设置可领取的标记
    public void RefreshReward(RecruitRewardType recruitRewardType, byte level)
    {
        m_RewardItemList.RefreshRewardItem(recruitRewardType, level);
    }

    #endregion

    #region Event

    void OnClickCloseBtn()
    {
        // Closing only deactivates the panel. The list is refilled on the next InitRewards.
        gameObject.SetActive(false);
    }

    #endregion
}

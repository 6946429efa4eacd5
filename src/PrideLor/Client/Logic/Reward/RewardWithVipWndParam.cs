using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Reward
{
    /// <summary>
    /// A reward: numerical values by type, items and a medal; m_nRewardType 1 marks a VIP reward.
    /// </summary>
    public class RewardItemAndMoney
    {
        public Dictionary<ItemNumerical_Type, int> m_NumericalDic = new Dictionary<ItemNumerical_Type, int>();
        public List<RewardItemElem> m_ListRewardItems = new List<RewardItemElem>();
        public int m_nMedalID;
        public byte m_nRewardType;

        public void AddNumericalReward(ItemNumerical_Type type, int value)
        {
            int had;
            m_NumericalDic.TryGetValue(type, out had);
            m_NumericalDic[type] = had + value;
        }
    }

    /// <summary>
    /// What the reward window with VIP rewards (ui_rewardwithvip) shows.
    /// </summary>
    public class RewardWithVipWndParam
    {
        public string m_strTitle;
        public string m_strContent;
        public byte m_nWndType;
        public List<RewardItemAndMoney> m_RewardList = new List<RewardItemAndMoney>();

        public RewardWithVipWndParam(string title, string content, byte wndType)
        {
            m_strTitle = title;
            m_strContent = content;
            m_nWndType = wndType;
        }

        public void SetReward(List<RewardItemAndMoney> rewardList)
        {
            m_RewardList = rewardList;
        }
    }
}

using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Reward
{
    public enum RewardWndType : byte
    {
        None = 0,
        RewardWithVip,
        ActivenessReceiveReward,
        RechargeRebate,
    }

    /// <summary>
    /// What the reward window (ui_reward) shows: its kind, title, items and amounts of money.
    /// </summary>
    public class RewardWndParam
    {
        public RewardWndType m_type;
        public string m_str;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();
        public Dictionary<Money_Type, int> m_MoneyDic = new Dictionary<Money_Type, int>();

        /// <summary>
        /// Passed through for the window's own buttons.
        /// </summary>
        public string m_ReservedData;

        public void SetReward(List<RewardItemElem> rewardList)
        {
            m_RewardList = rewardList ?? new List<RewardItemElem>();
        }

        /// <summary>
        /// Adds an amount of a currency; a zero amount adds nothing.
        /// </summary>
        public void AddMoney(Money_Type moneyType, int amount)
        {
            if (amount > 0)
            {
                int had;
                m_MoneyDic.TryGetValue(moneyType, out had);
                m_MoneyDic[moneyType] = had + amount;
            }
        }
    }
}

using System.Collections.Generic;

namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// One VIP entry of a rebate tier as the server sends it: the VIP level range, the bonus M coins
    /// (ratio in percent and fixed quota) and the daily gift.
    /// </summary>
    public class ChargeRuleVipInfoMsg
    {
        public ushort m_nVipLevLower;
        public ushort m_nVipLevUpper;
        public int m_nBMcoinRatio;
        public int m_nBMcoinQuota;
        public bool IsShowReward;
        public int m_nQualityType;
        public List<RewardItemElem> m_MaleItemList = new List<RewardItemElem>();
        public List<RewardItemElem> m_FemaleItemList = new List<RewardItemElem>();
    }
}

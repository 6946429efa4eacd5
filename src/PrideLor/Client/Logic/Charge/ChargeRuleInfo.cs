using System.Collections.Generic;
using PrideLor.Client.Network.Charge;

namespace PrideLor.Client.Logic.Charge
{
    /// <summary>
    /// A recharge rebate tier: the recharged amount range (upper -1: no top) and its VIP entries.
    /// </summary>
    public class ChargeRuleInfo
    {
        public int m_nChargeRangeLower;
        public int m_nChargeRangeUpper;
        public List<ChargeRuleVipInfoMsg> m_ListVipInfo = new List<ChargeRuleVipInfoMsg>();
    }
}

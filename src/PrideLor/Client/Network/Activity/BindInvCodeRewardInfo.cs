using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// One invite reward as the server syncs it: its level, the invitees it needs, what it gives and
    /// whether it can be or has been claimed (a RecruitRewardFlag).
    /// </summary>
    public class BindInvCodeRewardInfo
    {
        public byte m_nLevel;
        public int m_nCumulation;
        public byte m_nReceivedFlag;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;
    }
}

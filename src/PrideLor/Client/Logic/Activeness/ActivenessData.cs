using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Activeness
{
    /// <summary>
    /// A reward tier: the score it needs, what it gives, and whether it was claimed.
    /// </summary>
    public class ActivenessRewardInfo
    {
        public ushort Index;
        public uint MinActiveness;
        public List<RewardItemElem> RewardElemList = new List<RewardItemElem>();
        public int Money;
        public int BindMCoin;
        public bool HasReceived;
    }

    /// <summary>
    /// The day's and the week's activeness scores and their reward tiers, as the server syncs them.
    /// </summary>
    public static class ActivenessData
    {
        public static int DayActiveness;
        public static int WeekActiveness;
        public static readonly List<ActivenessRewardInfo> m_DailyRewardList = new List<ActivenessRewardInfo>();
        /// <summary>
        /// Null until the server has sent them.
        /// </summary>
        public static List<ActivenessRewardInfo> m_WeekRewardList;

        /// <summary>
        /// The daily tiers by threshold, lowest first.
        /// </summary>
        public static List<ActivenessRewardInfo> GetActivenessRewardsList()
        {
            List<ActivenessRewardInfo> list = new List<ActivenessRewardInfo>(m_DailyRewardList);
            list.Sort((a, b) => a.MinActiveness.CompareTo(b.MinActiveness));
            return list;
        }

        public static List<ActivenessRewardInfo> GetWeekRewardList()
        {
            return m_WeekRewardList;
        }

        public static ActivenessRewardInfo GetRewardByIndex(ushort index)
        {
            return m_DailyRewardList.Find(r => r.Index == index);
        }

        public static ActivenessRewardInfo GetWeekRewardByIndex(ushort index)
        {
            return m_WeekRewardList.Find(r => r.Index == index);
        }
    }
}

/*
 * Holds client-side activity state that is filled from elsewhere. The static queries count entries
 * in m_AllActList by activity type or read status. An activity counts as open just when the list
 * holds an entry of its type.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The seven-day reward activity.
    /// </summary>
    public class FresherRewardData
    {
        public bool m_bIsOpen;

        /// <summary>
        /// The state of each day's reward.
        /// </summary>
        public readonly List<FresherRewardState> m_RewardStates = new List<FresherRewardState>();

        public ushort UnReceivedFresherRewardCount()
        {
            // Counts the days that are UnReceived. The cast to ushort wraps counts above 65535.
            return (ushort)m_RewardStates.FindAll(state => state == FresherRewardState.UnReceived).Count;
        }
    }

    /// <summary>
    /// The activities the server syncs.
    /// </summary>
    public static class AllActivityData
    {
        /// <summary>
        /// Null until the server has sent it.
        /// </summary>
        public static FresherRewardData m_FresherRewardDataInfo;

        public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();

        public static ExpenseAndRechargeDayInfo m_ExpenseAndRechargeDay = new ExpenseAndRechargeDayInfo();

        public static readonly List<AllActivityInfo> m_AllActList = new List<AllActivityInfo>();

        public static int NotReadCount
        {
            // Null entries are skipped, and an entry counts as unread while m_hasRead is false.
            get { return m_AllActList.FindAll(info => info != null && !info.m_hasRead).Count; }
        }

        public static bool isOpened(ActivityType actType)
        {
            // The activity is open when the list holds an entry of that type; no other flag is
            // checked.
            return GetActivity(actType) != null;
        }

        public static int GetChargeRewardNum()
        {
            return GetCanGetNum(ActivityType.Activity_ChargeReward);
        }

        public static int GetSpendRewardNum()
        {
            return GetCanGetNum(ActivityType.Activity_SpendReward);
        }

        public static int GetCanExchangeNum()
        {
            return GetCanGetNum(ActivityType.Activity_ItemReward);
        }

        private static int GetCanGetNum(ActivityType actType)
        {
            AllActivityInfo info = GetActivity(actType);
            // An activity that is missing counts as 0.
            return info != null ? info.m_CanGetNum : 0;
        }

        private static AllActivityInfo GetActivity(ActivityType actType)
        {
            // Returns the first entry whose type matches. The type is compared as a byte, because
            // m_ActivityType is compared to the enum cast to byte.
            return m_AllActList.Find(info => info != null && info.m_ActivityType == (byte)actType);
        }
    }

    /// <summary>
    /// The seven-day goal quests.
    /// </summary>
    public static class FresherQuestData
    {
        public static bool m_bIsOpen;

        /// <summary>
        /// The quests done whose reward is not taken.
        /// </summary>
        public static int m_UnAwardCount;

        /// <summary>
        /// Returns the stored count as it is; nothing here recalculates it.
        /// </summary>
        public static int GetUnAwardCount()
        {
            return m_UnAwardCount;
        }
    }
}

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The kinds of activity of the activity center.
    /// </summary>
    public enum ActivityType : byte
    {
        None = 0,
        Activity_ChargeReward,
        Activity_SpendReward,
        Activity_ExpenseAndRecharge,
        Activity_ItemReward,
    }

    /// <summary>
    /// What the daily recharge and spend activity rewards.
    /// </summary>
    public enum AwardType : byte
    {
        None = 0,
        Recharge = 1,
        Spend = 2,
        RechargeAndSpend = 3,
    }

    /// <summary>
    /// An activity of the activity center, as the server syncs it.
    /// </summary>
    public class AllActivityInfo
    {
        public byte m_ActivityType;
        public bool m_hasRead;

        /// <summary>
        /// The rewards ready to claim, or the items ready to exchange.
        /// </summary>
        public int m_CanGetNum;
    }

    /// <summary>
    /// The online-time reward: its stage (0 when none remains) and the seconds left until it.
    /// </summary>
    public class OnLineTimeInfo
    {
        public bool m_ActivityOpen;
        public int m_CurIndex;
        public float m_CurTimeRemain;

        public bool CanGetReward()
        {
            return m_CurTimeRemain <= 0;
        }
    }

    /// <summary>
    /// The daily recharge and spend activity.
    /// </summary>
    public class ExpenseAndRechargeDayInfo
    {
        public AwardType m_AwardType;

        public AwardType GetAwardType()
        {
            return m_AwardType;
        }
    }

    /// <summary>
    /// What the activity center (ui_activitycenter) opens on.
    /// </summary>
    public class ActCenWndParam
    {
        public byte m_ActType;
    }
}

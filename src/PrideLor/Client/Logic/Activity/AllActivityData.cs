namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The seven-day reward activity.
    /// </summary>
    public class FresherRewardData
    {
        public bool m_bIsOpen;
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
    }

    /// <summary>
    /// The seven-day goal quests.
    /// </summary>
    public static class FresherQuestData
    {
        public static bool m_bIsOpen;
    }
}

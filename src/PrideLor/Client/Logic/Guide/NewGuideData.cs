using System.Collections.Generic;

namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// The steps of the new player's guide.
    /// </summary>
    public enum NewGuideStep : byte
    {
        None = 0,
        Mishu,
        TheGuideEnds,
    }

    /// <summary>
    /// The functions that unlock as the player goes on.
    /// </summary>
    public enum UnlockFuncType : byte
    {
        None = 0,
        Activity,
        Welfare,
        MagicArray,
        StarShow,
        Puzzle,
        CatTreasure,
        OneYuan,
        FirstRechange,
        TotalRechange,
        TotalConsume,
        DailyConsume,
        Exchange,
        LoveFund,
        FresherReward,
        FresherQuest,
        OnlineTime,
    }

    /// <summary>
    /// Where the player is in the guide, as the server syncs it.
    /// </summary>
    public static class NewGuideData
    {
        public static NewGuideStep m_NewGuideStep;

        /// <summary>
        /// Whether the current step is finished.
        /// </summary>
        public static bool m_GuideStepComplete;

        /// <summary>
        /// The sub-step of the current step the player is at.
        /// </summary>
        public static byte m_GuideSubStep;

        /// <summary>
        /// Null while no unlock show is pending.
        /// </summary>
        public static UnlockShowInfo UnlockInfo;

        /// <summary>
        /// The functions the player has unlocked.
        /// </summary>
        public static readonly HashSet<UnlockFuncType> m_UnlockedFuncs = new HashSet<UnlockFuncType>();

        public static bool GetUnlockState(UnlockFuncType funcType)
        {
            return m_UnlockedFuncs.Contains(funcType);
        }
    }

    /// <summary>
    /// The functions (UnlockFuncType ids) unlocked whose unlock show has not finished.
    /// </summary>
    public class UnlockShowInfo
    {
        public List<uint> m_FunctionID = new List<uint>();
    }
}

using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;

namespace PrideLor.Client.Logic.WeddingRing
{
    /// <summary>
    /// What the action button of the wedding ring window does.
    /// </summary>
    public enum BtnEventType : byte
    {
        None = 0,
        Receive,
        LevelUp,
        GotoMall,
        Equipment,
    }

    public enum RingPageType : byte
    {
        None = 0,
        CommonRing,
        SpecialRing,
    }

    /// <summary>
    /// One row of the wedding ring table: the ring, its place in its list and what levelling up to
    /// it costs.
    /// </summary>
    public class WeddingRingInfoBase
    {
        public int Index { get; set; }

        public uint RingId { get; set; }

        public CItemReward ConsumeItem { get; set; }

        public CRewardMoneyElem RewardMoneyElem { get; set; }
    }

    /// <summary>
    /// A ring of the window's lists with the player's receive state.
    /// </summary>
    public abstract class WeddingRingBase
    {
        public WeddingRingInfoBase m_RingInfoBase;
        public CommonRingReceiveState m_State;
    }

    public class WeddingCommonRing : WeddingRingBase
    {
    }

    public class WeddingSpecialRing : WeddingRingBase
    {
    }

    /// <summary>
    /// The receive state of each ring by its index, as the server syncs it, and the ring lists the
    /// window shows, built from the ring table with those states.
    /// </summary>
    public static class WeddingRingData
    {
        public static readonly Dictionary<int, CommonRingReceiveState> m_CommonRingStates = new Dictionary<int, CommonRingReceiveState>();
        public static readonly Dictionary<int, CommonRingReceiveState> m_SpecialRingStates = new Dictionary<int, CommonRingReceiveState>();

        public static List<WeddingCommonRing> CommonRingList { get; private set; }

        public static List<WeddingSpecialRing> SpecialRingList { get; private set; }

        /// <summary>
        /// Set by the window the ring window was left for, to come back to the special rings.
        /// </summary>
        public static bool ReturnToRingUI { get; set; }

        public static void SerializeRingData()
        {
            CommonRingList = WeddingRingMgr.m_CommonRingInfos.ConvertAll(info => new WeddingCommonRing { m_RingInfoBase = info, m_State = m_CommonRingStates.GetValueOrDefault(info.Index) });
            SpecialRingList = WeddingRingMgr.m_SpecialRingInfos.ConvertAll(info => new WeddingSpecialRing { m_RingInfoBase = info, m_State = m_SpecialRingStates.GetValueOrDefault(info.Index) });
        }
    }
}

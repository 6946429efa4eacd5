using System.Collections.Generic;

namespace PrideLor.Client.Logic.WeddingRing
{
    /// <summary>
    /// The action effect a ring shows in the preview, and the command it plays.
    /// </summary>
    public class WeddingActionEffectInfo
    {
        public int nActEffectID;
        public int nCommend;
    }

    /// <summary>
    /// The wedding ring tables, as the static data loader fills them: the ordinary and the special
    /// rings, and the preview effect by ring.
    /// </summary>
    public static class WeddingRingMgr
    {
        public static readonly List<WeddingRingInfoBase> m_CommonRingInfos = new List<WeddingRingInfoBase>();
        public static readonly List<WeddingRingInfoBase> m_SpecialRingInfos = new List<WeddingRingInfoBase>();
        public static readonly Dictionary<uint, WeddingActionEffectInfo> m_ActEffInfoDic = new Dictionary<uint, WeddingActionEffectInfo>();

        public static WeddingActionEffectInfo GetActEffInfoByRingId(uint ringId)
        {
            return m_ActEffInfoDic.GetValueOrDefault(ringId);
        }
    }
}

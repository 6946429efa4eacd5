namespace PrideLor.Client.Logic.VIP
{
    /// <summary>
    /// What the VIP tips window (ui_vipactivetips) tells.
    /// </summary>
    public enum VIPTipsType : byte
    {
        None = 0,
        VipRechange,
    }

    /// <summary>
    /// The player's VIP state, as the server syncs it.
    /// </summary>
    public class CVIPInfo
    {
        public bool m_bValid;
        public bool m_bCanGetGrowth;
    }

    /// <summary>
    /// The VIP data the server syncs, and what the VIP windows are opened with.
    /// </summary>
    public class VIPData
    {
        private static readonly VIPData m_Instance = new VIPData();

        /// <summary>
        /// Whether a player not yet VIP is shown the VIP rules before recharging.
        /// </summary>
        public static bool HasShowRules;

        public static VIPTipsType m_VipTipsType;

        /// <summary>
        /// Null until the server has sent it.
        /// </summary>
        public CVIPInfo VIPInfo;

        public static VIPData Instance
        {
            get { return m_Instance; }
        }

        public bool HasBecomeVip()
        {
            return VIPInfo != null && VIPInfo.m_bValid;
        }

        public static void SetVipTipsType(VIPTipsType tipsType)
        {
            m_VipTipsType = tipsType;
        }
    }
}

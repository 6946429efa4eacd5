using System.Collections.Generic;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// The pages of the welfare window.
    /// </summary>
    public enum EWelfareType : byte
    {
        Checkin = 0,
        MonthCard,
        LongActingRecharge,
        InvitationCode,
        UCVIP,
        Max,
    }

    /// <summary>
    /// A page of the welfare window: whether it is open, and whether it has something to collect.
    /// </summary>
    public interface IWelfare
    {
        bool IsOpening();

        bool GetState();
    }

    /// <summary>
    /// A welfare page's state, as the server syncs it.
    /// </summary>
    public class WelfareInfo : IWelfare
    {
        public bool m_bOpening;
        public bool m_bCanGet;

        public bool IsOpening()
        {
            return m_bOpening;
        }

        public bool GetState()
        {
            return m_bCanGet;
        }
    }

    /// <summary>
    /// The welfare pages by type; a type without a page gives null.
    /// </summary>
    public static class WalfareFactory
    {
        public static readonly Dictionary<EWelfareType, IWelfare> m_WelfareDic = new Dictionary<EWelfareType, IWelfare>();

        public static IWelfare GetWalfareByType(EWelfareType welfareType)
        {
            IWelfare welfare;
            return m_WelfareDic.TryGetValue(welfareType, out welfare) ? welfare : null;
        }
    }
}

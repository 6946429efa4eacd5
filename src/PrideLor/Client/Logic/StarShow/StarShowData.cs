using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.StarShow
{
    public static class StarShowMsgSender
    {
        /// <summary>
        /// Asks the server for the star show headline; its answer opens the star show.
        /// </summary>
        public static void SendHeadlineMsg()
        {
            NetworkMgr.SendMsg(new GameMsgBase(GameMsgType.MSG_C2S_StarShow_GetHeadlineInfo));
        }
    }

    /// <summary>
    /// The star show data the server syncs.
    /// </summary>
    public static class StarShowData
    {
        /// <summary>
        /// The rank reward table: a row for each last rank it covers.
        /// </summary>
        public static readonly List<StarShowRankInfo> m_RankInfoList = new List<StarShowRankInfo>();

        public static IStarShowRankInfo GetRankInfoById(uint id)
        {
            return m_RankInfoList.Find(info => info.Index == id);
        }

        /// <summary>
        /// The first rank of the row ending at that rank: one past the row before it.
        /// </summary>
        public static uint GetRankIndexFrom(uint index)
        {
            uint from = 1;
            foreach (StarShowRankInfo info in m_RankInfoList)
            {
                if (info.Index < index && info.Index >= from)
                {
                    from = info.Index + 1;
                }
            }
            return from;
        }

        private static bool m_HasTips;

        private static Action<bool> m_OnChangeTips;

        /// <summary>
        /// Whether the star show has news for the player; a change is told to the listeners.
        /// </summary>
        public static bool HasTips
        {
            get { return m_HasTips; }
            set
            {
                if (m_HasTips != value)
                {
                    m_HasTips = value;
                    if (m_OnChangeTips != null)
                    {
                        m_OnChangeTips(value);
                    }
                }
            }
        }

        public static StarShowGuideStep CurGuideStep;

        public static void RegistOnChangeTips(Action<bool> onChange)
        {
            m_OnChangeTips += onChange;
        }

        public static void UnRegistOnChangeTips(Action<bool> onChange)
        {
            m_OnChangeTips -= onChange;
        }

        public static void GoToNextGuide()
        {
            CurGuideStep++;
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.StarShow;

namespace PrideLor.Client.Logic.StarShow
{
    /// <summary>
    /// The star show sign-up data the server syncs: fans, idols, the sign-up and its guide step.
    /// </summary>
    public static class StarShowSignInfoData
    {
        public static StarShowFunInfo m_FunInfo;
        public static StarShowSignInfo m_SignInfo;
        public static readonly List<StarShowIdolOnlineInfo> m_IdolList = new List<StarShowIdolOnlineInfo>();

        /// <summary>
        /// The most idols the player may have.
        /// </summary>
        public static int GetIdolCount { get; set; }

        public static EStarShowSignUpGuideStep CurrentStarShowSignUpGuideSmallStep { get; set; }

        public static StarShowFunInfo GetFunInfo()
        {
            return m_FunInfo;
        }

        public static List<StarShowFunOnlineInfo> GetFunList()
        {
            return m_FunInfo.m_FunList;
        }

        /// <summary>
        /// The idols, those online first, each part in the server's order.
        /// </summary>
        public static List<StarShowIdolOnlineInfo> GetIdolListSorted()
        {
            return m_IdolList.OrderByDescending(idol => idol.IsOnline).ToList();
        }

        public static StarShowSignInfo GetSignInfo()
        {
            return m_SignInfo;
        }

        /// <summary>
        /// A count as shown: in thousands from 10000 on.
        /// </summary>
        public static string ConvertIntToString(int value)
        {
            return value < 10000 ? value.ToString() : SystemTips.GetTipsContent("StarShowThousand_Txt", string.Empty, (value / 1000).ToString());
        }

        /// <summary>
        /// How long a player has been offline, in days, hours or minutes.
        /// </summary>
        public static string GetOffLineStr(uint offlineTime)
        {
            if (offlineTime >= 86400)
            {
                return SystemTips.GetTipsContent("StarShowOffLineDay_Txt", string.Empty, (offlineTime / 86400).ToString());
            }
            if (offlineTime >= 3600)
            {
                return SystemTips.GetTipsContent("StarShowOffLineHour_Txt", string.Empty, (offlineTime / 3600).ToString());
            }
            return SystemTips.GetTipsContent("StarShowOffLineMin_Txt", string.Empty, (offlineTime / 60).ToString());
        }
    }
}

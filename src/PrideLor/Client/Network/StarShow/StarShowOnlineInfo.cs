using System.Collections.Generic;

namespace PrideLor.Client.Network.StarShow
{
    /// <summary>
    /// An idol as the server lists it: the player, whether online, and the clothes shown.
    /// </summary>
    public class StarShowIdolOnlineInfo
    {
        public uint m_nRoleId;
        public string m_strRoleName;
        public List<uint> m_ClothList = new List<uint>();

        public bool IsBoy { get; set; }

        public bool IsOnline { get; set; }

        public static StarShowIdolOnlineInfo Create(bool isBoy, List<uint> clothList)
        {
            return new StarShowIdolOnlineInfo { IsBoy = isBoy, m_ClothList = clothList };
        }
    }

    /// <summary>
    /// A fan as the server lists it: the player, with the praises and flowers given, the gold mark
    /// and the seconds since going offline.
    /// </summary>
    public class StarShowFunOnlineInfo : StarShowIdolOnlineInfo
    {
        public int m_nPraise;
        public int m_nFlower;
        public uint m_nOfflineTime;

        public bool IsSuper { get; set; }
    }

    /// <summary>
    /// The player's fans, in rank order, and how many ordinary fans there may be.
    /// </summary>
    public class StarShowFunInfo
    {
        public int m_nFansMaxCount;
        public List<StarShowFunOnlineInfo> m_FunList = new List<StarShowFunOnlineInfo>();

        public int GetOrdinaryFanCount()
        {
            return m_FunList.FindAll(fan => !fan.IsSuper).Count;
        }

        public int GetGoldMasterCount()
        {
            return m_FunList.FindAll(fan => fan.IsSuper).Count;
        }
    }

    /// <summary>
    /// The player's star show sign-up: the clothes signed up in.
    /// </summary>
    public class StarShowSignInfo
    {
        public List<uint> m_ClothList = new List<uint>();
    }
}

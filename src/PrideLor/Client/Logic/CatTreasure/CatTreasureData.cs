using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.CatTreasure
{
    public enum CatTreasureType : byte
    {
        MoneyTreasure = 0,
        BindMBTreasure = 1,
    }

    public static class CatTreasureData
    {
        /// <summary>
        /// Whether the treasure paid with bind coins is open.
        /// </summary>
        public static bool IsOpenBindMB;

        /// <summary>
        /// The treasure the player is looking at.
        /// </summary>
        public static CatTreasureType TreasureType = CatTreasureType.MoneyTreasure;

        /// <summary>
        /// The free draws left.
        /// </summary>
        public static int m_FreeTimes;

        public static bool HasFreeTimes(out int count)
        {
            count = m_FreeTimes;
            return count > 0;
        }
    }

    public static class CatTreasureLogic
    {
        /// <summary>
        /// Asks the server for the current treasure; its answer opens the treasure window.
        /// </summary>
        public static void RequestTreasureInfo()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_GetCatTreasureInfo { m_TreasureType = (byte)CatTreasureData.TreasureType });
        }
    }

    public class GameMsg_C2S_GetCatTreasureInfo : GameMsgBase
    {
        public byte m_TreasureType;

        public GameMsg_C2S_GetCatTreasureInfo() : base(GameMsgType.MSG_C2S_GetCatTreasureInfo)
        {
        }
    }
}

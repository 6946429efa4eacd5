/*
 * Two requests for a wedding ring, one to get and one to level up, each carrying m_bSpecial and
 * m_nIndex. Two results answer them, each carrying m_bSpecial and an error byte. Each message's
 * type is fixed in its constructor.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_C2S_GetWeddingRing : GameMsgBase
    {
        public bool m_bSpecial;
        public int m_nIndex;

        public GameMsg_C2S_GetWeddingRing() : base(GameMsgType.MSG_C2S_GetWeddingRing)
        {
        }
    }

    public class GameMsg_C2S_LevelUpWeddingRing : GameMsgBase
    {
        public bool m_bSpecial;
        public int m_nIndex;

        public GameMsg_C2S_LevelUpWeddingRing() : base(GameMsgType.MSG_C2S_LevelUpWeddingRing)
        {
        }
    }

    /// <summary>
    /// m_nError is 0 on success, else the error code.
    /// </summary>
    public class GameMsg_S2C_GetWeddingRingResult : GameMsgBase
    {
        /// <summary>
        /// m_nError is a single byte, so it holds codes from 0 to 255.
        /// </summary>
        public byte m_nError;
        public bool m_bSpecial;

        public GameMsg_S2C_GetWeddingRingResult() : base(GameMsgType.MSG_S2C_GetWeddingRingResult)
        {
        }
    }

    public class GameMsg_S2C_LevelUpWeddingRingResult : GameMsgBase
    {
        public byte m_nError;
        public bool m_bSpecial;

        public GameMsg_S2C_LevelUpWeddingRingResult() : base(GameMsgType.MSG_S2C_LevelUpWeddingRingResult)
        {
        }
    }
}

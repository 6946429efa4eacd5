using System.Collections.Generic;

namespace PrideLor.Client.Network.Medal
{
    /// <summary>
    /// Asks for the medals listed.
    /// </summary>
    public class GameMsg_C2S_GetMedalInfo : GameMsgBase
    {
        public List<int> m_ListIDs = new List<int>();

        public GameMsg_C2S_GetMedalInfo() : base(GameMsgType.MSG_C2S_GetMedalInfo)
        {
        }
    }
}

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
    }
}

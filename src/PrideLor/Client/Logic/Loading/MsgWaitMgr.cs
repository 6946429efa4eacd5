using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Loading
{
    /// <summary>
    /// The wait for the server's answer to a request: it ends when a message of one of its types
    /// arrives. A new wait replaces the one before.
    /// </summary>
    public static class MsgWaitMgr
    {
        private static readonly List<GameMsgType> m_WaitingTypes = new List<GameMsgType>();

        public static bool IsWaiting
        {
            get { return m_WaitingTypes.Count > 0; }
        }

        public static void StartWaiting(params GameMsgType[] msgTypes)
        {
            m_WaitingTypes.Clear();
            m_WaitingTypes.AddRange(msgTypes);
        }

        public static void OnMsgArrived(GameMsgType msgType)
        {
            if (m_WaitingTypes.Contains(msgType))
            {
                m_WaitingTypes.Clear();
            }
        }
    }

    /// <summary>
    /// The loading mark shown over the screen while something is being prepared.
    /// </summary>
    public static class LoadingMgr
    {
        public static bool IsShowing { get; private set; }

        public static void ShowLoading(bool isShow)
        {
            IsShowing = isShow;
        }
    }
}

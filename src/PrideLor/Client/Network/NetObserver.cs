using System.Collections.Generic;
using PrideLor.Client.Logic.Loading;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// Hands each message from the server to the processors registered for its type, in the order
    /// they were added.
    /// </summary>
    public static class NetObserver
    {
        private static readonly Dictionary<GameMsgType, List<NetMsgProcessor>> m_ProcessorDic = new Dictionary<GameMsgType, List<NetMsgProcessor>>();

        public static void AddNetMsgProcessor(GameMsgType msgType, NetMsgProcessor processor)
        {
            List<NetMsgProcessor> list;
            if (!m_ProcessorDic.TryGetValue(msgType, out list))
            {
                list = new List<NetMsgProcessor>();
                m_ProcessorDic.Add(msgType, list);
            }
            list.Add(processor);
        }

        public static void RemoveNetMsgProcessor(GameMsgType msgType, NetMsgProcessor processor)
        {
            List<NetMsgProcessor> list;
            if (m_ProcessorDic.TryGetValue(msgType, out list))
            {
                list.Remove(processor);
            }
        }

        /// <summary>
        /// A message from the server: the wait for it ends first, then its processors run.
        /// </summary>
        public static void OnReceiveMsg(GameMsgBase msg)
        {
            MsgWaitMgr.OnMsgArrived(msg.MsgType);
            List<NetMsgProcessor> list;
            if (m_ProcessorDic.TryGetValue(msg.MsgType, out list))
            {
                foreach (NetMsgProcessor processor in list.ToArray())
                {
                    processor(msg);
                }
            }
        }
    }

    /// <summary>
    /// The client's end of the connection: each message sent goes into the send queue, which the
    /// server end reads.
    /// </summary>
    public static class NetworkMgr
    {
        public static readonly List<GameMsgBase> SendQueue = new List<GameMsgBase>();

        public static void SendMsg(GameMsgBase msg)
        {
            SendQueue.Add(msg);
        }
    }
}

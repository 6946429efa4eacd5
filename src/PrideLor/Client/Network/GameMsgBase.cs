namespace PrideLor.Client.Network
{
    /// <summary>
    /// A message between the client and the game server. Each message class gives its type; a
    /// message that carries nothing but its type is a plain GameMsgBase.
    /// </summary>
    public class GameMsgBase
    {
        public GameMsgBase(GameMsgType msgType)
        {
            MsgType = msgType;
        }

        public GameMsgType MsgType { get; private set; }
    }

    public delegate void NetMsgProcessor(GameMsgBase msg);
}

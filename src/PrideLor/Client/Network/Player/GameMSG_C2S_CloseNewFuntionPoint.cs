namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// Clears the "new" mark of a function (a FunctionType).
    /// </summary>
    public class GameMSG_C2S_CloseNewFuntionPoint : GameMsgBase
    {
        public byte m_FunctionType;

        public GameMSG_C2S_CloseNewFuntionPoint() : base(GameMsgType.MSG_C2S_CloseNewFuntionPoint)
        {
        }
    }
}

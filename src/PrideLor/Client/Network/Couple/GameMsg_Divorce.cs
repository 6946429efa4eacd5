/*
 * Two server-to-client messages with no fields. Each one is only its type.
 */
namespace PrideLor.Client.Network.Couple
{
    public class GameMsg_S2C_RequestDivorceSuc : GameMsgBase
    {
        public GameMsg_S2C_RequestDivorceSuc() : base(GameMsgType.MSG_S2C_RequestDivorceSuc)
        {
        }
    }

    /// <summary>
    /// The partner divorced the player.
    /// </summary>
    public class GameMsg_S2C_NotifyBeDivorced : GameMsgBase
    {
        public GameMsg_S2C_NotifyBeDivorced() : base(GameMsgType.MSG_S2C_NotifyDivorced)
        {
        }
    }
}

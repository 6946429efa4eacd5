/*
 * A client-to-server message that carries nothing but its type.
 */
namespace PrideLor.Client.Network.LoveFund
{
    public class GameMsg_C2S_ChangeInvestNew : GameMsgBase
    {
        public GameMsg_C2S_ChangeInvestNew() : base(GameMsgType.MSG_C2S_ChangeInvestNew)
        {
        }
    }
}

/*
 * A client-to-server message that carries nothing but its type.
 */
namespace PrideLor.Client.Network.Charge
{
    public class GameMsg_C2S_RechargeRewardEnable : GameMsgBase
    {
        public GameMsg_C2S_RechargeRewardEnable() : base(GameMsgType.MSG_C2S_RechargeRewardEnable)
        {
        }
    }
}

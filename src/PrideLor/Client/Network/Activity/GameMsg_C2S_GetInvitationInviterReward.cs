namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Claims the invite reward of that type and level.
    /// </summary>
    public class GameMsg_C2S_GetInvitationInviterReward : GameMsgBase
    {
        public byte m_nType;
        public byte m_nLevel;

        public GameMsg_C2S_GetInvitationInviterReward() : base(GameMsgType.MSG_C2S_GetInvitationInviterReward)
        {
        }
    }
}

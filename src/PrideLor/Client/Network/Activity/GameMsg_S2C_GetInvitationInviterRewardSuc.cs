namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The invite reward of that type and level was claimed.
    /// </summary>
    public class GameMsg_S2C_GetInvitationInviterRewardSuc : GameMsgBase
    {
        public byte m_nType;
        public byte m_nLevel;

        public GameMsg_S2C_GetInvitationInviterRewardSuc() : base(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc)
        {
        }
    }
}

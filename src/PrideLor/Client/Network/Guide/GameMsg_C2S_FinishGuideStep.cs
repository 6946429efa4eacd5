namespace PrideLor.Client.Network.Guide
{
    /// <summary>
    /// Tells the server a sub-step of a guide step is done.
    /// </summary>
    public class GameMsg_C2S_FinishGuideStep : GameMsgBase
    {
        public byte m_GuideStep;
        public byte m_SubStep;

        public GameMsg_C2S_FinishGuideStep() : base(GameMsgType.MSG_C2S_FinishGuideStep)
        {
        }
    }
}

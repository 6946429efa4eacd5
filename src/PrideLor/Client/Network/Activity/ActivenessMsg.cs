namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the activeness scores; the answer is MSG_S2C_GetActivenessDataRes.
    /// </summary>
    public class GameMsg_C2S_GetActivenessData : GameMsgBase
    {
        public GameMsg_C2S_GetActivenessData() : base(GameMsgType.MSG_C2S_GetActivenessData)
        {
        }
    }

    /// <summary>
    /// Claims the activeness reward of that index, daily or weekly.
    /// </summary>
    public class GameMsg_C2S_GetActivenessReward : GameMsgBase
    {
        public ushort m_Index;
        public bool m_IsWeekReward;

        public GameMsg_C2S_GetActivenessReward() : base(GameMsgType.MSG_C2S_GetActivenessReward)
        {
        }
    }

    /// <summary>
    /// The result of an activeness claim: an empty Error when the reward was given.
    /// </summary>
    public class GameMsg_S2C_GetActivenessRewardRes : GameMsgBase
    {
        public string Error;
        public bool IsWeekReward;
        public ushort Index;

        public GameMsg_S2C_GetActivenessRewardRes() : base(GameMsgType.MSG_S2C_GetActivenessRewardRes)
        {
        }
    }
}

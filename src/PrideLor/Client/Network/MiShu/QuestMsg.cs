using System.Collections.Generic;

namespace PrideLor.Client.Network.MiShu
{
    /// <summary>
    /// Claims the reward of a quest.
    /// </summary>
    public class GameMsg_C2S_GetReward : GameMsgBase
    {
        public ushort m_nQuestID;

        public GameMsg_C2S_GetReward() : base(GameMsgType.MSG_C2S_GetReward)
        {
        }
    }

    /// <summary>
    /// The result of a claim: 0 when the reward was given.
    /// </summary>
    public class GameMsg_S2C_GetQuestRewardResult : GameMsgBase
    {
        public byte m_nResult;

        public GameMsg_S2C_GetQuestRewardResult() : base(GameMsgType.MSG_S2C_GetQuestRewardResult)
        {
        }
    }

    /// <summary>
    /// Asks for the state of the quests listed.
    /// </summary>
    public class GameMsg_C2S_GetQuestState : GameMsgBase
    {
        public List<ushort> m_QuestIDList = new List<ushort>();

        public GameMsg_C2S_GetQuestState() : base(GameMsgType.MSG_C2S_GetQuestState)
        {
        }
    }
}

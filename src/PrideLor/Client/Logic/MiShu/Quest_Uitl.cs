using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Data.Tips;

namespace PrideLor.Client.Logic.MiShu
{
    /// <summary>
    /// The separator between quest condition texts and the end of the whole text.
    /// </summary>
    public class CompleteString
    {
        public static readonly CompleteString Instance = new CompleteString();

        public string cs_End
        {
            get { return SystemTips.GetTipsContent("Quest_Complete_End"); }
        }

        public string cs_EndAll
        {
            get { return SystemTips.GetTipsContent("Quest_Complete_EndAll"); }
        }
    }

    /// <summary>
    /// Reads a quest condition: its text, the count done and the count needed.
    /// </summary>
    public static class Quest_Uitl
    {
        public static string GetCompleteString(IQuestComplete complete, QuestItem quest)
        {
            return SystemTips.GetTipsContent("Quest_Complete_" + complete.CompleteType, null, complete.TargetCount.ToString());
        }

        public static int GetCompleteCount(IQuestComplete complete, QuestItem quest)
        {
            int count;
            quest.m_CompleteCountDic.TryGetValue(complete.CompleteType, out count);
            return count;
        }

        public static int GetTargetCount(IQuestComplete complete, QuestItem quest)
        {
            return complete.TargetCount;
        }
    }
}

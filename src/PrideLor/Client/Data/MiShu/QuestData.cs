using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network;

namespace PrideLor.Client.Data.MiShu
{
    /// <summary>
    /// What a quest condition counts.
    /// </summary>
    public enum Quest_Complete_Type : byte
    {
        None = 0,
        Music,
        Match,
        CheckIn,
    }

    /// <summary>
    /// A condition a quest is completed by: what it counts and how many it needs.
    /// </summary>
    public interface IQuestComplete
    {
        Quest_Complete_Type CompleteType { get; }
        int TargetCount { get; }
    }

    /// <summary>
    /// A condition that counts up to its target.
    /// </summary>
    public class QuestComplete : IQuestComplete
    {
        public Quest_Complete_Type CompleteType { get; set; }
        public int TargetCount { get; set; }
    }

    /// <summary>
    /// A quest of the player: what it shows, its state (4 claimable, 5 claimed) and the counts done
    /// of its conditions.
    /// </summary>
    public class QuestItem
    {
        public ushort m_nQuestID;
        public string m_strName;
        public byte m_nType;
        public byte m_nKind;
        public byte m_nState;
        public byte m_JumpTarget;
        public bool m_IsRecommend;
        public Dictionary<Quest_Complete_Type, int> m_CompleteCountDic = new Dictionary<Quest_Complete_Type, int>();
    }

    /// <summary>
    /// A numerical reward: an amount of a currency or a value.
    /// </summary>
    public class CQuestNumerical
    {
        public ItemNumerical_Type m_ItemType;
        public int Value;
        public bool m_IsVIP;
    }

    /// <summary>
    /// An item reward: the item, how many, and how long it lasts.
    /// </summary>
    public class CQuestItem
    {
        public uint ItemID;
        public ushort QuantityRequired;
        public int ValidTime;
        public bool m_IsVIP;
    }

    /// <summary>
    /// A medal reward.
    /// </summary>
    public class QuestMedalItem
    {
        public int m_MedalId;
        public bool m_IsVIP;
    }

    /// <summary>
    /// A quest of the quest table: its conditions and its rewards (CQuestNumerical, CQuestItem,
    /// QuestMedalItem) for each sex.
    /// </summary>
    public class CQuestDocNew
    {
        public Dictionary<Quest_Complete_Type, IQuestComplete> Complete = new Dictionary<Quest_Complete_Type, IQuestComplete>();
        public List<object> m_MaleRewardList = new List<object>();
        public List<object> m_FemaleRewardList = new List<object>();

        public List<object> GetRewardInfoList(Sex_Type sex)
        {
            return sex == Sex_Type.Male ? m_MaleRewardList : m_FemaleRewardList;
        }
    }

    /// <summary>
    /// The player's quests as the server syncs them, with the quest table, the tab flags and the
    /// callbacks of the tab marks.
    /// </summary>
    public static class QuestData
    {
        public static readonly Dictionary<ushort, QuestItem> m_QuestDic = new Dictionary<ushort, QuestItem>();
        public static readonly Dictionary<ushort, CQuestDocNew> m_QuestDocDic = new Dictionary<ushort, CQuestDocNew>();

        /// <summary>
        /// Null until the server has sent them.
        /// </summary>
        public static List<ushort> DailyQuestList;
        public static List<ushort> SideQuestList;

        /// <summary>
        /// Whether the player may leave for another screen now.
        /// </summary>
        public static bool CanJump = true;

        private static bool m_HasNewDailyPush;
        private static bool m_HasNewSidePush;
        private static readonly List<Action> m_OnChangeReward = new List<Action>();
        private static readonly GameMsgType[] m_RewardMsgTypes = { GameMsgType.MSG_S2C_QuestStateChanged,
            GameMsgType.MSG_S2C_GetQuestStateRes, GameMsgType.MSG_S2C_PushNewQuest, GameMsgType.MSG_S2C_GetQuestRewardResult };

        /// <summary>
        /// Setting a flag calls the mark callbacks.
        /// </summary>
        public static bool HasNewDailyPush
        {
            get { return m_HasNewDailyPush; }
            set { m_HasNewDailyPush = value; ChangeReward(); }
        }

        public static bool HasNewSidePush
        {
            get { return m_HasNewSidePush; }
            set { m_HasNewSidePush = value; ChangeReward(); }
        }

        public static int DailyRewardCount
        {
            get { return GetQuestListByType(EQuestType.EVERYDAY, EKindType.None).FindAll(id => m_QuestDic[id].m_nState == 4).Count; }
        }

        public static int SideRewardCount
        {
            get { return GetQuestListByType(EQuestType.NORMAL, EKindType.None).FindAll(id => m_QuestDic[id].m_nState == 4).Count; }
        }

        /// <summary>
        /// A callback already registered is not added again. While any is registered, the server's
        /// messages that change reward states call them too.
        /// </summary>
        public static void RegisterOnChangeReward(Action callback)
        {
            if (m_OnChangeReward.Count == 0)
            {
                Array.ForEach(m_RewardMsgTypes, t => NetObserver.AddNetMsgProcessor(t, OnRewardMsg));
            }
            if (!m_OnChangeReward.Contains(callback))
            {
                m_OnChangeReward.Add(callback);
            }
        }

        public static void UnRegisterOnChangeReward(Action callback)
        {
            if (m_OnChangeReward.Remove(callback) && m_OnChangeReward.Count == 0)
            {
                Array.ForEach(m_RewardMsgTypes, t => NetObserver.RemoveNetMsgProcessor(t, OnRewardMsg));
            }
        }

        public static QuestItem GetQuestByID(ushort questID)
        {
            QuestItem item;
            return m_QuestDic.TryGetValue(questID, out item) ? item : null;
        }

        public static CQuestDocNew GetLocalDataByID(ushort questID)
        {
            CQuestDocNew doc;
            return m_QuestDocDic.TryGetValue(questID, out doc) ? doc : null;
        }

        /// <summary>
        /// The quests of the list of that type that are of that kind (None: all of them).
        /// </summary>
        public static List<ushort> GetQuestListByType(EQuestType type, EKindType kind)
        {
            List<ushort> list = (type == EQuestType.EVERYDAY ? DailyQuestList : SideQuestList) ?? new List<ushort>();
            return list.FindAll(id => kind == EKindType.None || m_QuestDic[id].m_nKind == (byte)kind);
        }

        /// <summary>
        /// The filter options of a quest type, by kind: All, then each kind its quests have.
        /// </summary>
        public static Dictionary<int, string> GetTaskOptionsStrList(EQuestType type)
        {
            Dictionary<int, string> options = new Dictionary<int, string>();
            foreach (EKindType kind in Enum.GetValues(typeof(EKindType)))
            {
                if (kind == EKindType.None || GetQuestListByType(type, kind).Count > 0)
                {
                    options.Add((int)kind, SystemTips.GetTipsContent("Quest_KindName_" + (byte)kind));
                }
            }
            return options;
        }

        /// <summary>
        /// Every quest the player has.
        /// </summary>
        public static void GetQuests(ref List<ushort> list)
        {
            list.AddRange(m_QuestDic.Keys);
        }

        private static void OnRewardMsg(GameMsgBase msg)
        {
            ChangeReward();
        }

        private static void ChangeReward()
        {
            foreach (Action callback in m_OnChangeReward.ToArray())
            {
                callback();
            }
        }
    }
}

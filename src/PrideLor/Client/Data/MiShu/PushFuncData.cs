using System;
using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Data.MiShu
{
    /// <summary>
    /// How a new function's icon is drawn: an atlas sprite or a texture.
    /// </summary>
    public enum PushFuncIconType : byte
    {
        EnumPushFuncIconSprite = 0,
        EnumPushFuncIconTex = 1,
    }

    /// <summary>
    /// The reward of a new function: money, bind money and items.
    /// </summary>
    public class RewardItem
    {
        public int m_nMoney;
        public int m_nBindMoney;
        public List<RewardItemElem> m_ListRewardItems = new List<RewardItemElem>();
    }

    /// <summary>
    /// A new function the server pushes: its icon (atlas sprite or texture by name), texts, where
    /// it jumps to and its reward.
    /// </summary>
    public class PushFunctionInfo
    {
        public byte m_IconType;
        public string m_strIconName;
        public string m_strName;
        public string m_strSynopsis;
        public bool m_IsRecommend;
        public byte m_JumpType;
        public RewardItem m_completeReward;
    }

    /// <summary>
    /// The new functions pushed to the player, and whether some are unseen.
    /// </summary>
    public static class PushFuncData
    {
        /// <summary>
        /// Null until the server has sent it.
        /// </summary>
        public static List<PushFunctionInfo> CurFuncList;

        private static bool m_HasNewPush;
        private static readonly List<Action> m_OnNewPush = new List<Action>();

        /// <summary>
        /// Setting the flag calls the new-push callbacks.
        /// </summary>
        public static bool HasNewPush
        {
            get { return m_HasNewPush; }
            set
            {
                m_HasNewPush = value;
                foreach (Action callback in m_OnNewPush.ToArray())
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// A callback already registered is not added again.
        /// </summary>
        public static void RegisterOnNewPush(Action callback)
        {
            if (!m_OnNewPush.Contains(callback))
            {
                m_OnNewPush.Add(callback);
            }
        }

        public static void UnRegisterOnNewPush(Action callback)
        {
            m_OnNewPush.Remove(callback);
        }
    }
}

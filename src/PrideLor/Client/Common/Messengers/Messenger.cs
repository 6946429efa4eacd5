/*
 * Two name-keyed event tables, one for events without an argument and one for each argument type.
 * Listeners are kept in lists in the order they were added. A broadcast calls each listener once
 * per time it was added. An exception thrown by a handler stops the listeners after it.
 */
using System;
using System.Collections.Generic;

namespace PrideLor.Client.Common.Messengers
{
    /// <summary>
    /// Events by name: a broadcast calls every listener of that name, in the order they were added.
    /// </summary>
    public static class Messenger
    {
        private static readonly Dictionary<string, List<Action>> m_EventDic = new Dictionary<string, List<Action>>();

        public static void AddListener(string eventType, Action handler)
        {
            List<Action> list;
            // The list for a name is created by the first listener added, and it is kept even
            // after it empties.
            if (!m_EventDic.TryGetValue(eventType, out list))
            {
                list = new List<Action>();
                m_EventDic.Add(eventType, list);
            }
            list.Add(handler);
        }

        public static void RemoveListener(string eventType, Action handler)
        {
            List<Action> list;
            if (m_EventDic.TryGetValue(eventType, out list))
            {
                // Only the first matching entry is removed. Removing a handler that was never
                // added does nothing.
                list.Remove(handler);
            }
        }

        public static void Broadcast(string eventType)
        {
            List<Action> list;
            if (m_EventDic.TryGetValue(eventType, out list))
            {
                // Handlers run over a copy of the list, so handlers added or removed during a
                // broadcast take effect from the next broadcast.
                foreach (Action handler in list.ToArray())
                {
                    handler();
                }
            }
        }
    }

    /// <summary>
    /// Events by name that carry one argument.
    /// </summary>
    public static class Messenger<T>
    {
        /// <summary>
        /// Each T has its own table, so the same event name used with two argument types gives two
        /// separate events.
        /// </summary>
        private static readonly Dictionary<string, List<Action<T>>> m_EventDic = new Dictionary<string, List<Action<T>>>();

        public static void AddListener(string eventType, Action<T> handler)
        {
            List<Action<T>> list;
            if (!m_EventDic.TryGetValue(eventType, out list))
            {
                list = new List<Action<T>>();
                m_EventDic.Add(eventType, list);
            }
            list.Add(handler);
        }

        public static void RemoveListener(string eventType, Action<T> handler)
        {
            List<Action<T>> list;
            if (m_EventDic.TryGetValue(eventType, out list))
            {
                list.Remove(handler);
            }
        }

        public static void Broadcast(string eventType, T arg)
        {
            List<Action<T>> list;
            if (m_EventDic.TryGetValue(eventType, out list))
            {
                // Handlers run over a copy of the list here as well, so changes made during the
                // broadcast apply from the next one.
                foreach (Action<T> handler in list.ToArray())
                {
                    handler(arg);
                }
            }
        }
    }
}

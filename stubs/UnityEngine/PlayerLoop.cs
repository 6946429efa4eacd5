// Stand-in for the game engine (UnityEngine): the player loop, the log and the clock.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The engine's loop. One RunFrame is one frame: Start for scripts that have not started, then
    /// Update, then the coroutines, then the tweens, then the objects destroyed during the frame.
    /// </summary>
    public static class PlayerLoop
    {
        private static readonly List<MonoBehaviour> s_Scripts = new List<MonoBehaviour>();
        private static readonly List<Object> s_DestroyQueue = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        public static void RunFrame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour mb in s_Scripts.ToArray())
            {
                if (!mb.m_Destroyed && !mb.m_Started && mb.isActiveAndEnabled)
                {
                    mb.m_Started = true;
                    Message(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in s_Scripts.ToArray())
            {
                if (!mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled)
                {
                    Message(mb, "Update");
                }
            }
            foreach (MonoBehaviour mb in s_Scripts.ToArray())
            {
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy)
                {
                    mb.StepCoroutines();
                }
            }
            iTween.Step();
            Object[] dying = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (Object obj in dying)
            {
                obj.DestroyNow();
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!s_DestroyQueue.Contains(obj))
            {
                s_DestroyQueue.Add(obj);
            }
        }

        internal static void Register(MonoBehaviour mb)
        {
            s_Scripts.Add(mb);
        }

        internal static void Unregister(MonoBehaviour mb)
        {
            s_Scripts.Remove(mb);
        }

        internal static void Message(MonoBehaviour mb, string methodName)
        {
            MethodInfo method = FindMethod(mb.GetType(), methodName, 0);
            if (method != null)
            {
                Call(method, mb, null);
            }
        }

        /// <summary>The most derived method of that name and parameter count, private ones included.</summary>
        internal static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            string key = type.FullName + ":" + methodName + ":" + parameterCount;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.GetParameters().Length == parameterCount && !m.IsGenericMethod)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static object Call(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
    }

    /// <summary>The engine's log. It keeps every entry, so a run can read what was reported.</summary>
    public static class Debug
    {
        public static readonly List<string> Logs = new List<string>();

        /// <summary>
        /// Unlike Unity, which writes to the console, this stub only adds the message with a "Log:
        /// " prefix to Logs. LogWarning and LogError do the same with their own prefixes.
        /// </summary>
        public static void Log(object message)
        {
            Logs.Add("Log: " + message);
        }

        public static void LogWarning(object message)
        {
            Logs.Add("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Logs.Add("Error: " + message);
        }
    }
}

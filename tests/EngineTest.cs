using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Network;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: each test starts from the state the client and the engine have when they
/// start, and plays the engine (objects, frames, clicks) and the server (messages both ways).
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        StaticState.Reset();
    }

    /// <summary>A new object, active unless said otherwise, under the parent if one is given.</summary>
    protected static GameObject NewObject(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>A new object holding a new component of that type.</summary>
    protected static T NewComponent<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return NewObject(name, parent, active).AddComponent<T>();
    }

    protected static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    /// <summary>What a button does: the handler of that name is sent to the object.</summary>
    protected static void Click(Component target, string handler, object arg = null)
    {
        target.gameObject.SendMessage(handler, arg, SendMessageOptions.RequireReceiver);
    }

    /// <summary>A message from the server.</summary>
    protected static void Receive(GameMsgBase msg)
    {
        NetObserver.OnReceiveMsg(msg);
    }

    protected static void Receive(GameMsgType msgType)
    {
        NetObserver.OnReceiveMsg(new GameMsgBase(msgType));
    }

    /// <summary>The messages of that class the client has sent, in order.</summary>
    protected static List<T> Sent<T>() where T : GameMsgBase
    {
        return NetworkMgr.SendQueue.OfType<T>().ToList();
    }

    /// <summary>The data the window of that flag was opened with; fails when it is not showing.</summary>
    protected static T Shown<T>(UIFlag flag) where T : class
    {
        Assert.True(UIMgr.IsUIShowing(flag), flag + " is not showing");
        return UIMgr.GetWndData(flag).ExData as T;
    }

    /// <summary>A serialized field of a component, read by name.</summary>
    protected static T F<T>(object target, string field)
    {
        return (T)Serialized.Get(target, field);
    }

    protected static string Text(object target, string labelField)
    {
        return F<UILabel>(target, labelField).text;
    }

    protected static List<string> Errors()
    {
        return Debug.Logs.Where(l => l.StartsWith("Error")).ToList();
    }
}

/// <summary>
/// Puts every static field of the client and the engine back to what it held once their types
/// were initialised: collections get their first contents again, and objects their first fields.
/// </summary>
internal static class StaticState
{
    private static readonly Type[] ClosedGenerics = { typeof(Messenger<uint>) };
    private static List<KeyValuePair<FieldInfo, object>> s_Snapshot;

    public static void Reset()
    {
        if (s_Snapshot == null)
        {
            s_Snapshot = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type type in Types())
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral)
                    {
                        s_Snapshot.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null), 2)));
                    }
                }
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> entry in s_Snapshot)
        {
            object current = entry.Key.GetValue(null);
            if (entry.Key.IsInitOnly)
            {
                RestoreInto(current, entry.Value);
            }
            else
            {
                entry.Key.SetValue(null, Copy(entry.Value, 2));
            }
        }
    }

    private static IEnumerable<Type> Types()
    {
        Assembly[] assemblies = { typeof(UIMgr).Assembly, typeof(GameObject).Assembly };
        return assemblies.SelectMany(a => a.GetTypes())
            .Where(t => !t.ContainsGenericParameters && !t.Name.Contains('<'))
            .Concat(ClosedGenerics);
    }

    private static bool IsOwn(Type type)
    {
        return type.Assembly == typeof(UIMgr).Assembly || type.Assembly == typeof(GameObject).Assembly;
    }

    /// <summary>A copy of collections and of the client's own objects, to the given depth.</summary>
    private static object Copy(object value, int depth)
    {
        if (value == null || value is string || value is Delegate || value.GetType().IsValueType || value is UnityEngine.Object)
        {
            return value;
        }
        Type type = value.GetType();
        if (value is IEnumerable items && type.GetConstructor(Type.EmptyTypes) != null && type.Namespace.StartsWith("System.Collections"))
        {
            object copy = Activator.CreateInstance(type);
            Fill(copy, items);
            return copy;
        }
        if (depth > 0 && IsOwn(type) && !type.IsArray)
        {
            object copy = RuntimeHelpers.GetUninitializedObject(type);
            foreach (FieldInfo f in InstanceFields(type))
            {
                f.SetValue(copy, Copy(f.GetValue(value), depth - 1));
            }
            return copy;
        }
        return value;
    }

    private static void RestoreInto(object current, object snapshot)
    {
        if (current == null || ReferenceEquals(current, snapshot) || current is UnityEngine.Object)
        {
            return;
        }
        Type type = current.GetType();
        if (current is IEnumerable && type.Namespace.StartsWith("System.Collections"))
        {
            type.GetMethod("Clear").Invoke(current, null);
            Fill(current, (IEnumerable)snapshot);
        }
        else if (IsOwn(type))
        {
            foreach (FieldInfo f in InstanceFields(type))
            {
                if (f.IsInitOnly)
                {
                    RestoreInto(f.GetValue(current), f.GetValue(snapshot));
                }
                else
                {
                    f.SetValue(current, Copy(f.GetValue(snapshot), 1));
                }
            }
        }
    }

    private static void Fill(object collection, IEnumerable items)
    {
        if (collection is IDictionary dic)
        {
            foreach (DictionaryEntry e in (IDictionary)items)
            {
                dic[e.Key] = e.Value;
            }
            return;
        }
        MethodInfo add = collection.GetType().GetMethod("Add", collection.GetType().GetGenericArguments());
        foreach (object item in items.Cast<object>().ToList())
        {
            add.Invoke(collection, new[] { item });
        }
    }

    private static IEnumerable<FieldInfo> InstanceFields(Type type)
    {
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                yield return f;
            }
        }
    }
}

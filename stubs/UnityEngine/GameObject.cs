// Stand-in for the game engine (UnityEngine): GameObject and Transform, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// This stub stores any int. Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return m_ActiveSelf && !m_Destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        /// <summary>Activation runs Awake and OnEnable below it; deactivation runs OnDisable.</summary>
        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (!wasActive && isActive)
            {
                WakeIfActive();
            }
            else if (wasActive && !isActive)
            {
                SleepTree();
            }
        }

        /// <summary>OnDisable for every script of the tree that was running.</summary>
        internal void SleepTree()
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                mb.Leave(true);
            }
            foreach (Transform child in transform.Children())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    child.gameObject.SleepTree();
                }
            }
        }

        internal void WakeIfActive()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour mb in Scripts())
            {
                if (!mb.m_Destroyed && activeInHierarchy)
                {
                    mb.Enter();
                }
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.WakeIfActive();
            }
        }

        private List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in m_Components)
            {
                if (c is MonoBehaviour mb)
                {
                    list.Add(mb);
                }
            }
            return list;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component com = (Component)Activator.CreateInstance(type, true);
            com.m_GameObject = this;
            m_Components.Add(com);
            if (com is MonoBehaviour mb && activeInHierarchy)
            {
                mb.Enter();
            }
            return com;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    return t;
                }
            }
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        private void Collect<T>(List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (c is T t && !c.m_Destroyed)
                {
                    list.Add(t);
                }
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.Collect(list, includeInactive);
            }
        }

        /// <summary>Calls the method of that name, private ones included, on every script here.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed)
                {
                    continue;
                }
                MethodInfo method = PlayerLoop.FindMethod(c.GetType(), methodName, 0) ?? PlayerLoop.FindMethod(c.GetType(), methodName, 1);
                if (method != null)
                {
                    received = true;
                    object[] args = null;
                    if (method.GetParameters().Length == 1)
                    {
                        Type p = method.GetParameters()[0].ParameterType;
                        args = new object[] { value ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
                    }
                    PlayerLoop.Call(method, c, args);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            foreach (Transform child in transform.Children())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.LeaveLoop(true);
                }
                c.m_Destroyed = true;
            }
            transform.SetParentLocal(null);
            m_Destroyed = true;
        }

        /// <summary>Clones the tree: objects, transforms and components, references remapped into it.</summary>
        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneObjects(source, parent, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                Serialized.CopyFields(pair.Key, pair.Value, typeof(Component), map);
            }
            return clone;
        }

        private static GameObject CloneObjects(GameObject source, Transform parent, Dictionary<Object, Object> map,
            List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject clone = new GameObject(source.name);
            clone.m_ActiveSelf = source.m_ActiveSelf;
            clone.layer = source.layer;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.CopyLocal(source.transform);
            if (parent != null)
            {
                clone.transform.SetParentLocal(parent);
            }
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = clone;
                clone.m_Components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.transform.Children())
            {
                CloneObjects(child.gameObject, clone.transform, map, pairs);
            }
            return clone;
        }
    }

    public class Transform : Component
    {
        private Transform m_Parent;
        private readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        internal List<Transform> Children()
        {
            return new List<Transform>(m_Children);
        }

        internal void CopyLocal(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalRotation = other.m_LocalRotation;
            m_LocalScale = other.m_LocalScale;
        }

        internal void SetParentLocal(Transform parent)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
        }

        /// <summary>Setting the parent keeps the world position, rotation and scale, as the engine does.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (parent == m_Parent)
            {
                return;
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentLocal(parent);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 parentScale = parent != null ? parent.lossyScale : Vector3.one;
                m_LocalScale = new Vector3(Div(scale.x, parentScale.x), Div(scale.y, parentScale.y), Div(scale.z, parentScale.z));
            }
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive)
            {
                gameObject.WakeIfActive();
            }
            else if (wasActive && !isActive)
            {
                gameObject.SleepTree();
            }
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>
        /// Only a direct child's exact name matches in this stub. Unity's Transform.Find also
        /// accepts a slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string childName)
        {
            foreach (Transform child in m_Children)
            {
                if (child.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 TransformPoint(Vector3 local)
        {
            return position + rotation * Vector3.Scale(lossyScale, local);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = Quaternion.Inverse(rotation) * (world - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0f)
            {
                rotation = Quaternion.LookRotation(dir);
            }
        }
    }
}

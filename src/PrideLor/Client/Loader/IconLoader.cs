using System;
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Loads icon textures by name from the icon store, a frame after they are asked for, and calls
    /// each asker back with the name; a texture is kept until its last asker releases it.
    /// </summary>
    public static class IconLoader
    {
        /// <summary>
        /// The icons the downloaded resources hold, by name.
        /// </summary>
        public static readonly Dictionary<string, Texture> m_IconStore = new Dictionary<string, Texture>();

        private static readonly Dictionary<string, Texture> m_Loaded = new Dictionary<string, Texture>();
        private static readonly List<KeyValuePair<string, Action<string>>> m_Holders = new List<KeyValuePair<string, Action<string>>>();
        private static readonly List<KeyValuePair<string, Action<string>>> m_Pending = new List<KeyValuePair<string, Action<string>>>();
        private static LoadRunner m_Runner;

        public static void LoadTextureAsync(string key, Action<string> onFinish)
        {
            if (m_Runner == null)
            {
                m_Runner = new GameObject("IconLoader").AddComponent<LoadRunner>();
            }
            m_Holders.Add(new KeyValuePair<string, Action<string>>(key, onFinish));
            m_Pending.Add(new KeyValuePair<string, Action<string>>(key, onFinish));
        }

        /// <summary>
        /// Null when the texture is not loaded or the store has no icon of that name.
        /// </summary>
        public static Texture GetTexture(string key)
        {
            Texture tex;
            return m_Loaded.TryGetValue(key, out tex) ? tex : null;
        }

        public static void ReleaseTexture(string key, Action<string> onFinish)
        {
            KeyValuePair<string, Action<string>> holder = new KeyValuePair<string, Action<string>>(key, onFinish);
            m_Pending.Remove(holder);
            m_Holders.Remove(holder);
            if (!m_Holders.Exists(h => h.Key == key))
            {
                m_Loaded.Remove(key);
            }
        }

        private static void FinishLoads()
        {
            KeyValuePair<string, Action<string>>[] loads = m_Pending.ToArray();
            m_Pending.Clear();
            foreach (KeyValuePair<string, Action<string>> load in loads)
            {
                Texture tex;
                if (m_IconStore.TryGetValue(load.Key, out tex))
                {
                    m_Loaded[load.Key] = tex;
                }
                load.Value(load.Key);
            }
        }

        private class LoadRunner : MonoBehaviour
        {
            private void Update()
            {
                FinishLoads();
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// Loads the extra textures (large pictures kept out of the atlases) by name and keeps them until
    /// released. The art is not shipped: a blank texture stands for each.
    /// </summary>
    public static class ExtraLoader
    {
        private static readonly Dictionary<string, Texture> m_TextureDic = new Dictionary<string, Texture>();

        public static IEnumerator LoadExtraTextureSync(string texName)
        {
            if (!m_TextureDic.ContainsKey(texName))
            {
                yield return null;
                m_TextureDic[texName] = new Texture2D(1, 1) { name = texName };
            }
        }

        public static Texture GetExtraTexture(string texName)
        {
            Texture tex;
            return m_TextureDic.TryGetValue(texName, out tex) ? tex : null;
        }

        public static void ReleaseExtraTexture(string texName, object holder)
        {
            Object.Destroy(GetExtraTexture(texName));
            m_TextureDic.Remove(texName);
        }
    }
}

using System.Collections;
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// A player's head photo. The photo server is outside this program: a photo loads, over a frame,
/// as a blank placeholder of its type's size.
/// </summary>
public class UIPhoto : MonoBehaviour
{
    [SerializeField]
    UITexture m_PhotoTexture = null;

    public IEnumerator LoadPhoto(uint roleId, Sex_Type sex, PhotoType type)
    {
        yield return null;
        m_PhotoTexture.mainTexture = new Texture2D((int)type, (int)type);
    }

    public void ReleasePhoto()
    {
        m_PhotoTexture.mainTexture = null;
    }
}

namespace PrideLor.Client.Common
{
    /// <summary>
    /// The size of a player photo, in pixels a side.
    /// </summary>
    public enum PhotoType
    {
        Small = 64,
    }
}

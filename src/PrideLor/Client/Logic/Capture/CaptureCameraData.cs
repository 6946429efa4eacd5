using System.IO;
using UnityEngine;

namespace PrideLor.Client.Logic.Capture
{
    /// <summary>
    /// A picture captured from cameras, and the folder it is saved in.
    /// </summary>
    public class CaptureCameraData
    {
        /// <summary>
        /// The setting: the writable folder captured pictures are saved in, ending with a separator.
        /// </summary>
        public static string m_strSaveFolder = Path.Combine(Path.GetTempPath(), "PrideLor", "Capture") + Path.DirectorySeparatorChar;

        public string m_AbsoluteParentPath = m_strSaveFolder;
        public Texture2D m_Texture;

        public void ReleaseTexture()
        {
            Object.Destroy(m_Texture);
            m_Texture = null;
        }
    }
}

using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Requests the client hands to the publishing platform, through the platform's bridge.
    /// </summary>
    public static class MainLogic
    {
        private const string PlatformClass = "com.unity3d.player.UnityPlayer";

        /// <summary>
        /// Opens the platform's recharge page.
        /// </summary>
        public static void RequestRecharge()
        {
            CallPlatform("requestRecharge");
        }

        /// <summary>
        /// Shares a picture file with a text to a platform (its number as text).
        /// </summary>
        public static void SharePhoto(string filePath, string content, string platform, string shareType)
        {
            CallPlatform("sharePhoto", filePath, content, platform, shareType);
        }

        internal static void CallPlatform(string method, params object[] args)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass(PlatformClass))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call(method, args);
                }
            }
        }
    }
}

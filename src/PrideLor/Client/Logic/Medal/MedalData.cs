using System.Collections.Generic;

namespace PrideLor.Client.Logic.Medal
{
    /// <summary>
    /// A medal: its name and icon.
    /// </summary>
    public class MedalInfo
    {
        public int m_nMedalID;
        public string m_strName;
        public string m_strIcon;
    }

    /// <summary>
    /// The medals the server has sent, by id.
    /// </summary>
    public static class MedalData
    {
        public static readonly Dictionary<int, MedalInfo> m_MedalDic = new Dictionary<int, MedalInfo>();

        /// <summary>
        /// Null when the medal has not been sent yet.
        /// </summary>
        public static MedalInfo GetMedalInfo(int medalID)
        {
            MedalInfo info;
            return m_MedalDic.TryGetValue(medalID, out info) ? info : null;
        }
    }
}

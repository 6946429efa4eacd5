using System.Collections.Generic;
using System.IO;
using PrideLor.Client.Common;

namespace PrideLor.Client.Data.Tips
{
    /// <summary>
    /// Every text the client shows, by key, read from SystemTips.txt in the static data folder.
    /// A text fills {1}, {2}… from the arguments at those positions; the first argument is unused.
    /// </summary>
    public static class SystemTips
    {
        private static Dictionary<string, string> m_TipsDic;

        public static string GetTipsContent(string key, params string[] args)
        {
            if (m_TipsDic == null)
            {
                m_TipsDic = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(Path.Combine(CommonValue.InStaDataDir, "SystemTips.txt")))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        m_TipsDic[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
            string content;
            if (!m_TipsDic.TryGetValue(key, out content))
            {
                return key;
            }
            for (int i = 1; i < args.Length; i++)
            {
                content = content.Replace("{" + i + "}", args[i]);
            }
            return content;
        }
    }
}

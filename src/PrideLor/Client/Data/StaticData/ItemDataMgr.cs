using System.Collections.Generic;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// One row of the item table.
    /// </summary>
    public class CItemInfo
    {
        public uint m_nType;
        public string m_strName;
        public string m_strIcon;
    }

    /// <summary>
    /// The item table, by item type, as the static data loader fills it.
    /// </summary>
    public static class ItemDataMgr
    {
        public static readonly Dictionary<uint, CItemInfo> m_ItemDic = new Dictionary<uint, CItemInfo>();

        public static CItemInfo GetByID(uint itemType)
        {
            CItemInfo info;
            return m_ItemDic.TryGetValue(itemType, out info) ? info : null;
        }
    }
}

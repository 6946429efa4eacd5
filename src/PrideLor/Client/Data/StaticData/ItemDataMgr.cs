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
    /// One row of the skin table: the skin's colour, each channel 0 to 255.
    /// </summary>
    public class CSkinInfo
    {
        public uint m_nR;
        public uint m_nG;
        public uint m_nB;
        public uint m_nA;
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

        /// <summary>
        /// The skin table, by item type.
        /// </summary>
        public static readonly Dictionary<uint, CSkinInfo> m_SkinDic = new Dictionary<uint, CSkinInfo>();

        public static CSkinInfo GetSkinInfoByID(uint itemType)
        {
            CSkinInfo info;
            return m_SkinDic.TryGetValue(itemType, out info) ? info : null;
        }
    }
}

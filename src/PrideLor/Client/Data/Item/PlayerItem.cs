using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;

namespace PrideLor.Client.Data.Item
{
    /// <summary>
    /// An item the player owns: what it is, and where it lies (column and index in it).
    /// </summary>
    public class CEquipItem
    {
        public CItemInfo m_ItemInfo;
        public Item_Column m_nColumn;
        public ushort m_nIndex;
        public ushort m_nCount = 1;

        public CItemInfo ItemInfo
        {
            get { return m_ItemInfo; }
        }
    }

    /// <summary>
    /// The items a player owns, in the bag and the wardrobe, as the server syncs them.
    /// </summary>
    public class PlayerItem
    {
        public readonly List<CEquipItem> m_ItemList = new List<CEquipItem>();

        public CEquipItem GetItemByPos(Item_Column column, ushort index)
        {
            return m_ItemList.Find(item => item.m_nColumn == column && item.m_nIndex == index);
        }

        /// <summary>
        /// The first item of that type, wherever it lies.
        /// </summary>
        public CEquipItem GetItemByType(uint itemType)
        {
            return m_ItemList.Find(item => item.m_ItemInfo != null && item.m_ItemInfo.m_nType == itemType);
        }

        public bool HasTransformCloth()
        {
            return m_ItemList.Exists(item => item.m_nColumn == Item_Column.ItemPlayerColumn_ClothTransform);
        }

        /// <summary>
        /// How many items of that type the player owns, wherever they lie.
        /// </summary>
        public uint GetAllItemTotalCount(uint itemType)
        {
            uint count = 0;
            foreach (CEquipItem item in m_ItemList.FindAll(item => item.m_ItemInfo != null && item.m_ItemInfo.m_nType == itemType))
            {
                count += item.m_nCount;
            }
            return count;
        }

        /// <summary>
        /// The item the system gives for that slot.
        /// </summary>
        public CEquipItem GetDefaultEquip(ItemCloth_Type clothType)
        {
            return GetItemByPos(Item_Column.ItemPlayerColumn_DefaultCloth, (ushort)clothType);
        }
    }
}

namespace PrideLor.Client.Common
{
    /// <summary>
    /// 物品类型的归类，非EItemType里的类型
    /// </summary>
    public enum ItemBagFilter : byte
    {
        ALL = 0,    //全部的分类
        HAIR = 1,
        JACKET = 2,
        PANT = 3,
        SHOES = 4,

        PROPS = 5,  //道具
        BADGE = 6,  // 勋章
        HANDWING = 7,   //手动类物品
        WEDDINGRING = 8,
        OTHER = 9,  //其他
        VEHICLE = 10,
        TATTOO = 11,
        /// <summary>
        /// Max is implicitly 12, one past TATTOO.
        /// </summary>
        Max
    }

    /// <summary>
    /// Values match ItemBagFilter only up to VEHICLE at 10. After that, TATTOO is 13 here and 11
    /// there, so convert by name, not by cast.
    /// </summary>
    public enum EItemSearchFilter : int
    {
        ALL = 0,
        HAIR = 1,
        JACKET = 2,
        PANT = 3,
        SHOES = 4,
        PROPS = 5,
        BADGE = 6,
        HANDWING = 7,
        WEDDINGRING = 8,
        OTHER = 9,
        VEHICLE = 10,
        WINGONLY = 11,
        HANDONLY = 12,
        TATTOO = 13,
        Max = 14,
    }

    /// <summary>
    /// The clothing slots; a worn item lies at its slot's index in its wardrobe column.
    /// </summary>
    public enum ItemCloth_Type : byte
    {
        ItemCloth_Type_Skin,
    }
}

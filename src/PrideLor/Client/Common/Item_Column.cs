using System.Xml.Serialization;
namespace PrideLor.Client.Common
{
    /// <summary>
    /// 物品列表的三个一级分类
    /// </summary>
    public enum Item_Column : int
    {
        /// <summary>
        /// Bag columns take 0 to 3 and wardrobe columns take 4 to 8. Begin is -1 and MaxNumber is
        /// 9, so a valid column lies strictly between them. Inserting a member shifts every later
        /// value.
        /// </summary>
        ItemColumn_Begin = -1,
        //道具包
        ItemBagColumn_ClothCapsule = 0,     // 服装箱
        ItemBagColumn_Expandable,           // 消耗品
        ItemBagColumn_Badge,                // 徽章
        ItemBagColumn_Storage,              // 仓库


        ///衣柜里分类
        ItemPlayerColumn_Badge,         //徽章
        ItemPlayerColumn_ClothCapsule,  //服装箱
        ItemPlayerColumn_DefaultCloth,  //系统默认装备
        ItemPlayerColumn_ClothTransform,    //变身召唤卷
        ItemPlayerColumn_WeddingRing,       //婚戒

        ItemColumn_MaxNumber,           //类别的最大值

    }
    

}

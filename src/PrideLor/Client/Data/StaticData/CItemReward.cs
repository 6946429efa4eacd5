using PrideLor.Client.Common;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Items of a table row: which and how many.
    /// </summary>
    public class CItemReward
    {
        public uint ItemId { get; set; }

        public int Count { get; set; }
    }

    /// <summary>
    /// An amount of a currency in a table row.
    /// </summary>
    public class CRewardMoneyElem
    {
        public Money_Type m_nType;
        public int m_nAmount;

        /// <summary>
        /// The tips key of the currency's name.
        /// </summary>
        public string CurrencyTypeAssetsName
        {
            get { return m_nType == Money_Type.MCoin ? "Goods_Mcoin" : m_nType == Money_Type.MBbind ? "Goods_MBbind" : "Goods_GoldCoin"; }
        }
    }
}

namespace PrideLor.Client.Network
{
    /// <summary>
    /// One reward cell: an item, or an amount of bind coins or money.
    /// </summary>
    public class RewardItemOrMoney
    {
        public RewardItemElem m_RewardItem;
        public int m_nBindMCoin;
        public int m_nMoney;
    }
}

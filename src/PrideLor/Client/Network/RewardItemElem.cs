namespace PrideLor.Client.Network
{
    /// <summary>
    /// One item of a reward as the server sends it: the item, how many, and how long it lasts.
    /// </summary>
    public class RewardItemElem
    {
        public uint m_nItemID;
        public ushort m_nCount;
        public int m_nMatune;
    }
}

namespace PrideLor.Client.Logic.MagicArray
{
    /// <summary>
    /// The magic array: whether it is open, and the free calls left.
    /// </summary>
    public static class MagicArrayData
    {
        public static bool IsOpen;

        public static int m_FreeCallCount;

        public static bool HasFreeCall(out int count)
        {
            count = m_FreeCallCount;
            return count > 0;
        }
    }
}

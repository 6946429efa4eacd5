namespace PrideLor.Client.Logic.OneYuan
{
    /// <summary>
    /// The one-yuan buy offer: whether it is on, and whether the player has looked at it.
    /// </summary>
    public static class OneYuanData
    {
        public static bool m_bIsOpen;

        private static bool m_bHasRead;

        public static bool IsShowIcon()
        {
            return m_bIsOpen;
        }

        public static bool HasRead()
        {
            return m_bHasRead;
        }

        public static void SetRead()
        {
            m_bHasRead = true;
        }
    }
}

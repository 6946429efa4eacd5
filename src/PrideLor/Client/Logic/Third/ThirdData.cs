namespace PrideLor.Client.Logic.Third
{
    /// <summary>
    /// What the publishing platform tells the client.
    /// </summary>
    public static class ThirdData
    {
        /// <summary>
        /// The name of the server played on; empty when the platform gave none.
        /// </summary>
        public static string m_ServerName = string.Empty;
    }
}

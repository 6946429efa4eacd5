namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The client's own settings.
    /// </summary>
    public class SystemSetting
    {
        /// <summary>
        /// Whether this client offers recharging.
        /// </summary>
        public static bool m_bOpenCharge = true;

        public static bool IsOpenCharge()
        {
            return m_bOpenCharge;
        }
    }
}

namespace PrideLor.Client.Logic.Charge
{
    /// <summary>
    /// The recharge rebate rule text the help shows, once loaded.
    /// </summary>
    public static class ReChargeRebateMgr
    {
        public static string StrRuleData = string.Empty;

        public static void ReleaseRuleData()
        {
            StrRuleData = string.Empty;
        }
    }
}

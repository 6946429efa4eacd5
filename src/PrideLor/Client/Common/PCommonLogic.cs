namespace PrideLor.Client.Common
{
    /// <summary>
    /// The events the client reports to the publishing platform.
    /// </summary>
    public enum PEventMessage
    {
        None = 0,
        InviteFriend,
        BindAccount,
        ContactUs,
        Match,
        Announcement,
    }

    /// <summary>
    /// Hands the client's events to the publishing platform, through the platform's bridge.
    /// </summary>
    public static class PCommonLogic
    {
        public static void SendPlatformMessage(PEventMessage msg)
        {
            MainLogic.CallPlatform("sendPlatformMessage", (int)msg);
        }
    }
}

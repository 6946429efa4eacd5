namespace PrideLor.Client.Logic.Mail
{
    /// <summary>
    /// The player's mail box, as the server syncs it.
    /// </summary>
    public static class MailData
    {
        /// <summary>
        /// The mails not read yet.
        /// </summary>
        public static int NewMailCount;
    }
}

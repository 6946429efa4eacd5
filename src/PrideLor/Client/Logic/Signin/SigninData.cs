namespace PrideLor.Client.Logic.Signin
{
    /// <summary>
    /// The daily sign-in, as the server syncs it.
    /// </summary>
    public static class SigninData
    {
        public static bool m_bTodaySigned;

        public static bool NeedToSign()
        {
            return !m_bTodaySigned;
        }
    }
}

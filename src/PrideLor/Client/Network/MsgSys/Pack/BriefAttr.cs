namespace PrideLor.Client.Network.MsgSys.Pack
{
    /// <summary>
    /// Who a player is, in brief: role, name and sex.
    /// </summary>
    public class BriefAttr
    {
        public uint m_nRoleID;
        public string m_strRoleName;
        public bool m_bIsBoy;
    }
}

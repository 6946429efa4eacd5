namespace PrideLor.Client.Network
{
    /// <summary>
    /// Message ids by their protocol names, for code that names a message by its id.
    /// </summary>
    public enum MSG : ushort
    {
        MSG_S2C_GetQuestStateRes = (ushort)GameMsgType.MSG_S2C_GetQuestStateRes,
    }
}

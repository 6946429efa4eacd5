namespace PrideLor.Client.Network
{
    /// <summary>
    /// Message ids by their protocol names, for code that names a message by its id.
    /// </summary>
    public enum MSG : ushort
    {
        MSG_C2S_GetQuestState = (ushort)GameMsgType.MSG_C2S_GetQuestState,
    }
}

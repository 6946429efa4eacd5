namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Uses the item at that place: the column and the index in it.
    /// </summary>
    public class GameMsg_C2S_UseItem : GameMsgBase
    {
        public ushort nColumn;
        public ushort nIndex;

        public GameMsg_C2S_UseItem() : base(GameMsgType.MSG_C2S_UseItem)
        {
        }
    }

    /// <summary>
    /// An item of the player changed; nItemType is its type.
    /// </summary>
    public class GameMsg_S2C_RefreshItem : GameMsgBase
    {
        public uint nItemType;

        public GameMsg_S2C_RefreshItem() : base(GameMsgType.MSG_S2C_RefreshItem)
        {
        }
    }

    public class GameMsg_S2C_UseItemFailed : GameMsgBase
    {
        public int m_nErrorCode;

        public GameMsg_S2C_UseItemFailed() : base(GameMsgType.MSG_S2C_UseItemFailed)
        {
        }
    }
}

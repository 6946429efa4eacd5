namespace PrideLor.Client.Common
{
    public enum Sex_Type : byte
    {
        None = 0,
        Male = 1,
        Female = 2,
    }

    /// <summary>
    /// The functions the server can switch on or off.
    /// </summary>
    public enum FunctionSwitch : byte
    {
        None = 0,
        HideForIos,
        Recharge,
        MagicArray,
        StarShow,
        CatTreasure,
        OneYuan,
        LoveFund,
    }

    public enum Money_Type : byte
    {
        None = 0,
        GoldCoin = 1,
        MCoin = 2,
        MBbind = 3,
    }
}

namespace PrideLor.Client.Common
{
    /// <summary>
    /// The scene behaviours a player can start at a scene item.
    /// </summary>
    public enum BehaviourID : byte
    {
        None = 0,
    }

    /// <summary>
    /// The panel a scene behaviour shows.
    /// </summary>
    public enum BehaviourUIType : byte
    {
        None = 0,
    }
}

using System;
using System.Collections.Generic;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The functions that carry a "new" mark until the player first opens them.
    /// </summary>
    public enum FunctionType : byte
    {
        None = 0,
        StarShow,
        CatTreasure,
    }

    /// <summary>
    /// The player's own settings.
    /// </summary>
    public static class PlayerSetting
    {
        public static DateTime LastRechargeClickTime;

        /// <summary>
        /// Whether a function (a FunctionType) is still marked new.
        /// </summary>
        public static readonly Dictionary<byte, bool> FunctionIsNewDic = new Dictionary<byte, bool>();
    }
}

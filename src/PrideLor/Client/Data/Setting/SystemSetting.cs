using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Data.Setting
{
    /// <summary>
    /// The client's own settings.
    /// </summary>
    public class SystemSetting
    {
        /// <summary>
        /// Whether this client offers recharging.
        /// </summary>
        public static bool m_bOpenCharge = true;

        public static bool IsOpenCharge()
        {
            return m_bOpenCharge;
        }

        /// <summary>
        /// A new character's equipment by slot (the item type, as text), for boys and for girls.
        /// </summary>
        public static readonly Dictionary<ItemCloth_Type, string> m_BoyInitEquip = new Dictionary<ItemCloth_Type, string>();
        public static readonly Dictionary<ItemCloth_Type, string> m_GirlInitEquip = new Dictionary<ItemCloth_Type, string>();

        public static string GetInitEquipResStr(ItemCloth_Type clothType, bool isBoy)
        {
            string res;
            return (isBoy ? m_BoyInitEquip : m_GirlInitEquip).TryGetValue(clothType, out res) ? res : null;
        }
    }
}

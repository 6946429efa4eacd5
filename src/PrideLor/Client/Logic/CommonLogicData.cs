using PrideLor.Client.Data.Item;

namespace PrideLor.Client.Logic
{
    public class RoleAttr
    {
        public uint RoleID { get; set; }

        public string RoleName { get; set; }

        public bool IsBoy { get; set; }

        public bool HasFirstReCharge { get; set; }
    }

    /// <summary>
    /// A player in the world: who it is and what it owns.
    /// </summary>
    public class PlayerBase
    {
        private readonly RoleAttr m_RoleAttr = new RoleAttr();
        private readonly PlayerItem m_RoleItem = new PlayerItem();

        public RoleAttr RoleAttr
        {
            get { return m_RoleAttr; }
        }

        public PlayerItem RoleItem
        {
            get { return m_RoleItem; }
        }
    }

    public static class CommonLogicData
    {
        /// <summary>
        /// The player of this client.
        /// </summary>
        public static PlayerBase MainPlayer { get; set; }

        public static bool IsMainPlayer(uint roleID)
        {
            return MainPlayer != null && MainPlayer.RoleAttr.RoleID == roleID;
        }
    }
}

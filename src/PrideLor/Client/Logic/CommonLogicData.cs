using System.Collections.Generic;
using PrideLor.Client.Data.Item;
using UnityEngine;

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

        /// <summary>
        /// The stage effect a dancer wears, as the resource loader gives it.
        /// </summary>
        public static GameObject s_StageEffect;

        private GameObject m_StageEffect;

        /// <summary>
        /// The player's model in the scene.
        /// </summary>
        public GameObject RoleBody { get; set; }

        /// <summary>
        /// The objects that draw the body, by body part.
        /// </summary>
        public List<GameObject>[] RenderGoList { get; set; }

        public void AttachDefaultEffectForStage()
        {
            if (m_StageEffect == null && s_StageEffect != null)
            {
                m_StageEffect = Object.Instantiate(s_StageEffect);
                m_StageEffect.transform.SetParent(RoleBody.transform, false);
            }
        }

        public void DettachDefaultEffectForStage()
        {
            Object.Destroy(m_StageEffect);
            m_StageEffect = null;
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

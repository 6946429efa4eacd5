using PrideLor.Client.Logic;
using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Adds to a player's body the script that moves it in a scene, keeps it, and removes it.
    /// </summary>
    public class Moving
    {
        private SceneMoveCtrl m_MoveCtrl;

        public void AddMovingScript(PlayerBase player, SceneMove sceneMove)
        {
            if (m_MoveCtrl == null)
            {
                m_MoveCtrl = player.RoleBody.AddComponent<SceneMoveCtrl>();
            }
            m_MoveCtrl.m_SceneMove = sceneMove;
        }

        public void RemoveMovingScript()
        {
            if (m_MoveCtrl != null)
            {
                Object.Destroy(m_MoveCtrl);
                m_MoveCtrl = null;
            }
        }
    }
}

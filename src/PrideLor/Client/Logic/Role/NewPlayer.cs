using UnityEngine;

namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// A player shown in a scene; its body takes one style at a time.
    /// </summary>
    public class NewPlayer : PlayerBase
    {
        private PlayerStyle m_Style;

        /// <summary>
        /// Puts a style of that kind on the body in place of the current one and starts it.
        /// </summary>
        public T ChangeStyle<T>() where T : PlayerStyle
        {
            if (m_Style != null)
            {
                m_Style.BeRemoved();
                Object.Destroy(m_Style);
            }
            T style = RoleBody.AddComponent<T>();
            m_Style = style;
            style.SetOwner(this);
            style.OnAwake();
            style.OnBodyCreated();
            return style;
        }
    }
}

using UnityEngine;

namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// A player's animation: adds clips with their play settings to the engine's Animation, plays
    /// and drops them.
    /// </summary>
    public class RoleAnimation
    {
        private readonly Animation m_Ani;

        public RoleAnimation(Animation ani)
        {
            m_Ani = ani;
        }

        public Animation Ani
        {
            get { return m_Ani; }
        }

        /// <summary>
        /// The new state, or null when there is no clip.
        /// </summary>
        public AnimationState AddClip(AnimationClip clip, string clipName, WrapMode mode, int layer, float weight, float speed = 1f)
        {
            if (clip == null)
            {
                return null;
            }
            m_Ani.AddClip(clip, clipName);
            AnimationState state = m_Ani[clipName];
            state.wrapMode = mode;
            state.layer = layer;
            state.weight = weight;
            state.speed = speed;
            return state;
        }

        public void CrossFade(string clipName)
        {
            m_Ani.CrossFade(clipName);
        }

        public void CrossFadeQueued(string clipName)
        {
            m_Ani.CrossFadeQueued(clipName);
        }

        public void DestroyClip(string clipName)
        {
            m_Ani.RemoveClip(clipName);
        }
    }
}

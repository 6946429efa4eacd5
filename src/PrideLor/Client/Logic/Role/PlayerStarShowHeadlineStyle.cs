/*
 * Plays star-show headline animation clips for a player, picking one clip by sex and index, adding
 * it to the owner's animation and crossfading to it. The current clip name is the only state kept.
 * Each new play destroys the previous clip first, and removing the style destroys the last one.
 * When the loader reports no star-show animations, base awake setup is skipped.
 */
using UnityEngine;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;

namespace PrideLor.Client.Logic.Role
{
    public class PlayerStarShowHeadlineStyle : PlayerStyle
    {
        /// <summary>
        /// Name of the clip currently added to OwnerAni, kept so it can be destroyed later; null
        /// until a clip is played.
        /// </summary>
        private string m_ClipName;

        public PlayerStarShowHeadlineStyle() : base()
        {
            m_ClipName = null;
        }

        public override PlayerStyleType StyleType
        {
            get
            {
                return PlayerStyleType.StarShowHeadline;
            }
        }

        public override void OnAwake()
        {
            if (AnimationLoader.StarShowAniExist == false)
                return;

            base.OnAwake();
        }

        public override void OnUpdate()
        {
        }

        public override void BeRemoved()
        {
            base.BeRemoved();

            ReleaseCurClip();

        }

        private void ReleaseCurClip()
        {
            if (!string.IsNullOrEmpty(m_ClipName))
            {
                OwnerAni.DestroyClip(m_ClipName);
            }
        }

        public void PlayAnimation(Sex_Type sexType, int index)
        {
            //根据动作名，播放动作
            if (null != OwnerAni)
            {
                // The old clip is destroyed before a new name is chosen, so clips don't pile up on
                // the owner.
                ReleaseCurClip();


                m_ClipName = GetAniName(sexType, index);
                if (!string.IsNullOrEmpty(m_ClipName))
                {
                    OwnerAni.AddClip(AnimationLoader.GetAnimationClip(m_ClipName), m_ClipName, WrapMode.Once, 2, 0f);
                    OwnerAni.CrossFade(m_ClipName);
                }
                else
                {
                    Debug.LogWarning("PlayerStarShowHeadlineStyle.PlayAnimation m_ClipName can not be null or empty");
                }
            }
        }

        private string GetAniName(Sex_Type sexType, int index)
        {
            // Any sex other than Male picks the female clip; for example, index 1 with Female
            // returns StarShow_Female_2.
            bool bFemale = (sexType != Sex_Type.Male);
            switch (index)
            {
                case 0:
                    return !bFemale ? AnimationLoader.StarShow_Male_1 : AnimationLoader.StarShow_Female_1;
                case 1:
                    return !bFemale ? AnimationLoader.StarShow_Male_2 : AnimationLoader.StarShow_Female_2;
                case 2:
                    return !bFemale ? AnimationLoader.StarShow_Male_3 : AnimationLoader.StarShow_Female_3;
                default:
                    // Indices outside 0 to 2 give null, which PlayAnimation logs as a warning
                    // after the old clip is already gone.
                    return null;
            }
        }
    }
}

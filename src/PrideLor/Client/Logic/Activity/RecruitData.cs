using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Logic.Capture;
using PrideLor.Client.Network.Activity;
using UnityEngine;

namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The invite reward lists: by the invitees reached, and again every so many invitees.
    /// </summary>
    public enum RecruitRewardType : byte
    {
        Acclumulate,
        Cycle,
    }

    /// <summary>
    /// The claim state of an invite reward: not reached yet, claimable, claimed.
    /// </summary>
    public enum RecruitRewardFlag : byte
    {
        UnRecivied,
        Recivied,
        HaveReward,
    }

    /// <summary>
    /// The invitation the server syncs: the player's code, the invitees, the rule and the rewards by
    /// level; and the invitation picture captured to share.
    /// </summary>
    public static class RecruitData
    {
        public static string m_strInviteCode = string.Empty;
        public static int m_nInvitePeopNum;
        public static string m_strInviteRule = string.Empty;
        public static Dictionary<byte, BindInvCodeRewardInfo> m_AcculumateRewardDic = new Dictionary<byte, BindInvCodeRewardInfo>();
        public static Dictionary<byte, BindInvCodeRewardInfo> m_CycleRewardList = new Dictionary<byte, BindInvCodeRewardInfo>();

        /// <summary>
        /// The picture captured and not yet released, or null.
        /// </summary>
        public static CaptureCameraData m_CurrentCaptureData;

        /// <summary>
        /// Renders the share camera into a texture, a frame after the capture panel was shown, and
        /// keeps it as the current capture.
        /// </summary>
        public static IEnumerator CaptureSharePhoto(Camera bgCamera, Vector3 roleCamTopLeft, Vector3 roleCamBottomRight)
        {
            CaptureCameraData data = new CaptureCameraData();
            data.m_Texture = new Texture2D(bgCamera.pixelWidth, bgCamera.pixelHeight);
            m_CurrentCaptureData = data;
            yield return null;
            if (m_CurrentCaptureData != data)
            {
                yield break;
            }
            RenderTexture rt = new RenderTexture(data.m_Texture.width, data.m_Texture.height, 24);
            bgCamera.targetTexture = rt;
            bgCamera.Render();
            RenderTexture.active = rt;
            data.m_Texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
            data.m_Texture.Apply();
            RenderTexture.active = null;
            bgCamera.targetTexture = null;
            Object.Destroy(rt);
        }
    }
}

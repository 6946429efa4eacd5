/*
 * Fills the share picture template. InitSharePhoto writes the main player's name, an area tip, the
 * server name and the invite code into labels. It then loads a named background texture through
 * ExtraLoader, stepping the load once per frame. ReleaseBGTexture detaches and releases that
 * texture. The getters return the capture camera and the world positions of the two dock
 * transforms that the recruit window passes to the capture.
 */
using System.Collections;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Third;
using UnityEngine;


public class RecruitUI_SharePhotoCtrl : MonoBehaviour
{
    #region Defines

    [SerializeField]
    UILabel m_NameLabel;
    [SerializeField]
    UILabel m_AreaLabel;
    [SerializeField]
    UILabel m_ServerLabel;
    [SerializeField]
    UILabel m_InvitationCodeLabel;
    [SerializeField]
    UITexture m_BGTexture;
    [SerializeField]
    Camera m_SharePhotoCamera;
    [SerializeField]
    Transform m_RoleCameTLDock;
    [SerializeField]
    Transform m_RoleCamBRDock;

    /// <summary>
    /// Key used both to load and to release the background texture through ExtraLoader.
    /// </summary>
    string mstrBGName = @"jihuomahaibao";
    #endregion
    
    #region Funtions

    public void ReleaseBGTexture()
    {
        // Detached from the UITexture before the loader releases it.
        m_BGTexture.mainTexture = null;
        ExtraLoader.ReleaseExtraTexture(mstrBGName, null);
    }
    //初始化分享图片
    public IEnumerator InitSharePhoto()
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        // With no main player, nothing is filled or loaded and the enumerator ends at once.
        if (mainPlayer != null)
        {
            m_NameLabel.text = mainPlayer.RoleAttr.RoleName;
            m_AreaLabel.text = SystemTips.GetTipsContent("Recruit_Area_Android");
            string serverName = ThirdData.m_ServerName;
            // A null or empty server name falls back to the "Recruit_Server_Other" tip.
            m_ServerLabel.text = string.IsNullOrEmpty(serverName) ? SystemTips.GetTipsContent("Recruit_Server_Other") : serverName;
            m_InvitationCodeLabel.text = RecruitData.m_strInviteCode;


            IEnumerator itor = ExtraLoader.LoadExtraTextureSync(mstrBGName);
            while (itor.MoveNext())
            {
                yield return null;
            }
            Texture tex = ExtraLoader.GetExtraTexture(mstrBGName);
            // If no texture is available after the load, the previous mainTexture stays.
            if (tex != null)
            {
                m_BGTexture.mainTexture = tex;
            }
        }
    }

    public Camera GetSharePhotoCamera()
    {
        return m_SharePhotoCamera;
    }

    public Vector3 GetRoleCamTopLeftDock()
    {
        // World position (Transform.position), not the local position.
        return m_RoleCameTLDock.position;
    }

    public Vector3 GetRoleCamBottomRightDock()
    {
        return m_RoleCamBRDock.position;
    }

    #endregion
}

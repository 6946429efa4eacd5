/*
 * Runs the recruit (invite) window: it shows the player's invite code and invited count and opens
 * a reward panel or a rule help panel. On show it hides the sub-panels and sets up the share
 * picture in a coroutine, setting ReadyShow when that ends. Sharing runs OnSharePhoto on the
 * global MainCoroutine. It captures through RecruitData, writes a PNG under the capture's parent
 * path, shows an Android toast, frees the texture and hands the file to MainLogic.SharePhoto with
 * a platform code. Hiding releases the background texture and any capture RecruitData still holds.
 */
using System.Collections;
using System.IO;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Capture;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Third;
using PrideLor.Client.Loader;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using UnityEngine;

public class RecruitUI_Ctrl : UIWnd
{
    #region Override

    public override UIFlag UIID
    {
        get { return UIFlag.ui_recruit; }
    }

    #endregion

    #region Defines

    [SerializeField]
    UILabel m_InvitationCodeLabel;
    [SerializeField]
    UILabel m_InvitationPeopleLabel;

    [SerializeField]
    RecruitUI_RewardCtrl m_RewardCtrl;

    [SerializeField]
    Glob_HelpCtrl m_PuzzleHelp;

    [SerializeField]
    RecruitUI_SharePhotoCtrl m_SharePhotoCtrl;
    
    /// <summary>
    /// Appended to the capture's parent path, so each share writes to the same file name.
    /// </summary>
    string m_FileName = "LWTS_Invitation.png";
    /// <summary>
    /// Full path of the last written picture. It is set in OnSharePhoto and passed to
    /// MainLogic.SharePhoto.
    /// </summary>
    string m_FilePathTemp = string.Empty;

    #endregion

    #region Unity

    void Start()
    {
        GlobalFunc.SetFont(gameObject);
        // Registered once at Start. A successful claim reply refreshes the matching item in the
        // reward panel.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvitationInviterRewardSuc, OnGetInvitationRewardSuc);
    }

    #endregion

    #region Functions

    public override void OnShowWnd(WndData wndData)
    {
        //--打开界面先隐藏奖励页
        m_RewardCtrl.gameObject.SetActive(false);
        m_PuzzleHelp.gameObject.SetActive(false);
        m_SharePhotoCtrl.gameObject.SetActive(false);

        //显示当前条件
        m_InvitationCodeLabel.text = RecruitData.m_strInviteCode;
        m_InvitationPeopleLabel.text = RecruitData.m_nInvitePeopNum.ToString();

        StartCoroutine(InitSharePhoto());
    }

    IEnumerator InitSharePhoto()
    {
        IEnumerator itor = m_SharePhotoCtrl.InitSharePhoto();
        while (itor.MoveNext())
        {
            yield return null;
        }

        // Set only after InitSharePhoto's enumerator has been stepped to its end, one step per
        // frame.
        ReadyShow = true;
    }

    public override void OnHideWnd()
    {
        m_SharePhotoCtrl.ReleaseBGTexture();

        //邀请界面有一个合成的图片，这里释放掉
        CaptureCameraData captureDate = RecruitData.m_CurrentCaptureData;
        if (captureDate != null)
        {
            // The field is cleared before the texture is released, so later reads of RecruitData
            // see null rather than a freed capture.
            RecruitData.m_CurrentCaptureData = null;
            captureDate.ReleaseTexture();
        }
        base.OnHideWnd();
    }

    void OnGetInvitationRewardSuc(GameMsgBase bMsg)
    {
        GameMsg_S2C_GetInvitationInviterRewardSuc receive = bMsg as GameMsg_S2C_GetInvitationInviterRewardSuc;
        if (receive != null)
        {
            // The reply's type byte is cast to RecruitRewardType, and its level selects which
            // reward item gets refreshed.
            m_RewardCtrl.RefreshReward((RecruitRewardType)receive.m_nType, receive.m_nLevel);
        }
    }

    #endregion

    #region Event

    void OnCloseClickEvent()
    {
        UIMgr.CloseUI(this);
    }

    void OnAccumulateClickEvent()
    {
        m_RewardCtrl.gameObject.SetActive(true);
        m_RewardCtrl.InitRewards(RecruitRewardType.Acclumulate);
    }

    void OnInviteRuleClickEvent()
    {
        m_PuzzleHelp.gameObject.SetActive(true);
        m_PuzzleHelp.SetHelp(SystemTips.GetTipsContent("Recruit_InviteRule"), RecruitData.m_strInviteRule);
        m_PuzzleHelp.Show();
    }

    void OnShareToWeixinClickEvent()
    {
        Camera bgCamera = m_SharePhotoCtrl.GetSharePhotoCamera();
        if (bgCamera != null)
        {
            // Runs on the global MainCoroutine object rather than this window, so deactivating
            // this window's GameObject does not stop it. Platform code 0 is passed, as in
            // OnClickQzone.
            MainCoroutine.mainCoroutine.StartCoroutine(OnSharePhoto(bgCamera, m_SharePhotoCtrl.GetRoleCamTopLeftDock(), m_SharePhotoCtrl.GetRoleCamBottomRightDock(),0));
        }
        else
        {
            Debug.LogWarning("Share photo camera can not be null.Please check it.");
        }
    }
    void OnClickQzone()
    {
        // The byte reaches MainLogic.SharePhoto as its decimal string, here "0".
        byte pType = 0;
        SharePhoto(pType);
    }


    void OnClickSina()
    {
        byte pType = 1;
        SharePhoto(pType);
    }


    void OnClickWeChat()
    {
        byte pType = 2;
        SharePhoto(pType);
    }

    void SharePhoto(byte platForm)
    {
        Camera bgCamera = m_SharePhotoCtrl.GetSharePhotoCamera();
        if (bgCamera != null)
        {
            // Same as the Weixin click, but with the caller's platform code.
            MainCoroutine.mainCoroutine.StartCoroutine(OnSharePhoto(bgCamera, m_SharePhotoCtrl.GetRoleCamTopLeftDock(), m_SharePhotoCtrl.GetRoleCamBottomRightDock(), platForm));
        }
        else
        {
            Debug.LogWarning("Share photo camera can not be null.Please check it.");
        }
    }
    IEnumerator OnSharePhoto(Camera bgCamera, Vector3 roleCamTopLeft, Vector3 roleCamBottomRight, byte platformType)
    {
        // The loading indicator and the share panel are shown during the capture. Both exit paths
        // below hide them again.
        LoadingMgr.ShowLoading(true);
        m_SharePhotoCtrl.gameObject.SetActive(true);
        IEnumerator itor = RecruitData.CaptureSharePhoto(bgCamera, roleCamTopLeft, roleCamBottomRight);
        while (itor.MoveNext())
        {
            yield return null;
        }

        CaptureCameraData data = RecruitData.m_CurrentCaptureData;
        if (data != null)
        {
            // Plain concatenation, so m_AbsoluteParentPath must end with a separator for the file
            // to land inside that directory.
            m_FilePathTemp = data.m_AbsoluteParentPath + m_FileName;
            bool isSaved = false;
           
            try
            {
                if (!Directory.Exists(data.m_AbsoluteParentPath))
                {
                    Directory.CreateDirectory(data.m_AbsoluteParentPath);
                }

                // isSaved turns true only after the write succeeds. If the write throws, control
                // goes to catch with isSaved still false. If the toast afterwards throws, the fail
                // toast shows but isSaved stays true.
                File.WriteAllBytes(m_FilePathTemp, data.m_Texture.EncodeToPNG());
                isSaved = true;

                // Calls "showToast" on the Unity player's current Android activity.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("showToast", SystemTips.GetTipsContent("CapturePhoto_Tip_Suc", string.Empty, data.m_AbsoluteParentPath));
                    }
                }
            }
            catch (System.Exception ex)
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("showToast", SystemTips.GetTipsContent("CapturePhoto_Tip_Fail"));
                    }
                }

                Debug.LogWarning("Save screenShot image failed." + ex);
            }

            // The captured texture is freed right after saving. The picture is shared only if it
            // was saved.
            RecruitData.m_CurrentCaptureData = null;
            data.ReleaseTexture();
            m_SharePhotoCtrl.gameObject.SetActive(false);
            LoadingMgr.ShowLoading(false);

            string shareContent = string.Empty;
            PlayerBase player = CommonLogicData.MainPlayer;
            // The share text is built only when a main player with role attributes exists.
            // Otherwise an empty text is shared.
            if (player != null && player.RoleAttr != null)
            {
                shareContent = SystemTips.GetTipsContent("Share_InvitationPhoto_Txt", string.Empty, RecruitData.m_strInviteCode, ThirdData.m_ServerName);
            }

            if (isSaved)
            {
                // The platform byte is passed as a string, for example 2 becomes "2". The last
                // argument is always "0".
                MainLogic.SharePhoto(m_FilePathTemp, shareContent, platformType.ToString(), "0");
            }
        }
        else
        {
            m_SharePhotoCtrl.gameObject.SetActive(false);
            LoadingMgr.ShowLoading(false);
            Debug.LogWarning("Share invitation photo failed.Photo data is null.");
        }
    }

    #endregion
}

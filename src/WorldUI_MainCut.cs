/*
 * Drives the main-screen shortcut icons for fresher reward, fresher quest, online reward, VIP,
 * mail and sign-in: shows or hides them, sets their red-point badges and opens their windows.
 * RefreshMainCutArea recomputes everything. Server messages registered in Start and messenger
 * events registered while enabled each rerun only the matching piece. Update polls the
 * online-reward countdown, and the grid is repositioned after visibility changes so it lays out
 * the icons that are left active.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Mail;
using PrideLor.Client.Logic.MiShu;
using PrideLor.Client.Logic.Signin;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;

public class WorldUI_MainCut : NetMonoBehaviour
{
	[SerializeField]
	private UIGrid m_AniCtrlsGrid;

	[SerializeField]
	private ShowEffectControl m_FresherRewardCtrl;

	[SerializeField]
	private ShowEffectControl m_FresherQuestCtrl;

	[SerializeField]
	private ShowEffectControl m_OnlineRewardCtrl;

	[SerializeField]
	private ShowEffectControl m_VipCtrl;

	[SerializeField]
	private ShowEffectControl m_MailCtrl;

	[SerializeField]
	private ShowEffectControl m_SigninCtrl;

	[SerializeField]
	private UIWnd m_BelongWnd;

	[SerializeField]
	private GameObject m_OnLineNotYet;

	[SerializeField]
	private GameObject m_OnLineTimeUp;

	[SerializeField]
	private UILabel m_RemainTime;

	/// <summary>
	/// One GameTime instance, reused on every countdown update, that splits the remaining online
	/// time into day, hour, minute and second for the label.
	/// </summary>
	private GameTime mOnlineGT = new GameTime();

	public WorldUI_MainCut()
	{
	}

	/// <summary>
	/// Also runs through the WORLD_ZONE_CHANGE_BEFORE_ANIMATION event while this component is
	/// enabled.
	/// </summary>
	public void InitMainCut()
	{
		RefreshMainCutArea();
	}

	/// <summary>
	/// Badges and the online state are set first, then pending guide unlocks are closed, then the
	/// fresher icons are shown or hidden.
	/// </summary>
	private void RefreshMainCutArea()
	{
		VIPEffect();
		SetMailTips();
		SigninEffect();
		SetOnlineState();
		if (NewGuideData.UnlockInfo != null)
		{
			HideChildObj();
		}
		if (m_FresherRewardCtrl != null)
		{
			// The null check on the reward data comes first, so FresherRewardEffect always finds
			// data here and does not log its error.
			if (AllActivityData.m_FresherRewardDataInfo != null && AllActivityData.m_FresherRewardDataInfo.m_bIsOpen && NewGuideData.GetUnlockState(UnlockFuncType.FresherReward))
			{
				m_FresherRewardCtrl.gameObject.SetActive(true);
				FresherRewardEffect();
			}
			else
			{
				m_FresherRewardCtrl.gameObject.SetActive(false);
			}
		}
		if (m_FresherQuestCtrl != null)
		{
			if (FresherQuestData.m_bIsOpen && NewGuideData.GetUnlockState(UnlockFuncType.FresherQuest))
			{
				m_FresherQuestCtrl.gameObject.SetActive(true);
				FresherQuestEffect();
			}
			else
			{
				m_FresherQuestCtrl.gameObject.SetActive(false);
			}
		}
		// Runs last so the grid lays out only the icons that the steps above left active.
		m_AniCtrlsGrid.Reposition();
	}

	/// <summary>
	/// The success and failure replies for all-activities info both refresh the fresher-reward
	/// badge, and three different quest messages share one handler.
	/// </summary>
	private void Start()
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineRewardSuc);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateOnlineRewardInfo, OnUpdateOnlineTimeRewardInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllActivitiesInfoFail, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherRewardSuc, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendFresherQuest, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnRewardFresherQuest, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetVIPExpRewardSuc, OnRefreshVipEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ReceiveNewMail, OnRefreshMailEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCheckInInfoResult, OnRefreshSigninEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CheckInSuc, OnRefreshSigninEffect);
	}

	private void Update()
	{
		// Refreshes every 15th frame, which is about four times a second at 60 fps. SetRemaindTime
		// ignores the value unless the online activity is open, unlocked and at a nonzero index.
		if (Time.frameCount % 15 == 0)
		{
			SetRemaindTime(AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain);
		}
	}

	/// <summary>
	/// Listeners are added here and removed in OnDisable with the same delegates, so a disabled
	/// panel receives none of these events; keep both lists in step.
	/// </summary>
	protected override void OnEnable()
	{
		base.OnEnable();
		Messenger.AddListener("FIRST_OPEN_VIP", VIPEffect);
		Messenger.AddListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitMainCut);
		Messenger<uint>.AddListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		Messenger.RemoveListener("FIRST_OPEN_VIP", VIPEffect);
		Messenger.RemoveListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitMainCut);
		Messenger<uint>.RemoveListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
	}

	/// <summary>
	/// Shows either a running countdown with the badge off, or the time-up object with the badge on
	/// once CanGetReward is true.
	/// </summary>
	private void SetRemaindTime(float times)
	{
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && AllActivityData.m_OnLineTimeInfo.m_CurIndex > 0 && NewGuideData.GetUnlockState(UnlockFuncType.OnlineTime))
		{
			if (!AllActivityData.m_OnLineTimeInfo.CanGetReward())
			{
				m_OnLineNotYet.SetActive(true);
				m_OnLineTimeUp.SetActive(false);
				m_OnlineRewardCtrl.ShowRedPoint(false);
				mOnlineGT.UpdateTime(times);
				// Days are folded into hours, so a time of 1 day 2 h 3 min 4 s shows as
				// "26:03:04".
				m_RemainTime.text = (mOnlineGT.Hour + mOnlineGT.Day * 24).ToString("D2") + ":" + mOnlineGT.Minute.ToString("D2") + ":" + mOnlineGT.Second.ToString("D2");
				return;
			}
			// The activeSelf checks call SetActive only when the state actually changes, since
			// this runs on every poll.
			if (m_OnLineNotYet.activeSelf)
			{
				m_OnLineNotYet.SetActive(false);
			}
			if (!m_OnLineTimeUp.activeSelf)
			{
				m_OnLineTimeUp.SetActive(true);
			}
			m_OnlineRewardCtrl.ShowRedPoint(true);
		}
	}

	private void OnGetOnlineRewardSuc(GameMsgBase msg)
	{
		SetOnlineState();
		m_AniCtrlsGrid.Reposition();
	}

	private void OnUpdateOnlineTimeRewardInfo(GameMsgBase msg)
	{
		SetOnlineState();
		m_AniCtrlsGrid.Reposition();
	}

	/// <summary>
	/// A zero m_CurIndex hides the whole control. Any other index shows it in the not-yet state
	/// with the badge off, and the next Update poll switches it to time-up if the reward can be
	/// collected.
	/// </summary>
	private void SetOnlineState()
	{
		if (m_OnlineRewardCtrl != null)
		{
			if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && NewGuideData.GetUnlockState(UnlockFuncType.OnlineTime))
			{
				bool reward = !(AllActivityData.m_OnLineTimeInfo.m_CurIndex == 0);
				m_OnlineRewardCtrl.gameObject.SetActive(reward);
				if (reward)
				{
					m_OnLineNotYet.gameObject.SetActive(true);
					m_OnLineTimeUp.gameObject.SetActive(false);
				}
				else
				{
					m_OnLineNotYet.gameObject.SetActive(false);
					m_OnLineTimeUp.gameObject.SetActive(false);
				}
				m_OnlineRewardCtrl.ShowRedPoint(false);
			}
			else
			{
				m_OnlineRewardCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void OnRefreshFresherRewardEffect(GameMsgBase msg)
	{
		FresherRewardEffect();
	}

	private void OnRefreshFresherQuestEffect(GameMsgBase msg)
	{
		FresherQuestEffect();
	}

	private void OnRefreshVipEffect(GameMsgBase msg)
	{
		VIPEffect();
	}

	private void OnRefreshMailEffect(GameMsgBase msg)
	{
		SetMailTips();
	}

	private void OnRefreshSigninEffect(GameMsgBase msg)
	{
		SigninEffect();
	}

	private void FresherRewardEffect()
	{
		// When the data is null, only the error is logged and the badge keeps its previous state.
		FresherRewardData data = AllActivityData.m_FresherRewardDataInfo;
		if (data != null)
		{
			ushort unreceivedCount = data.UnReceivedFresherRewardCount();
			if (m_FresherRewardCtrl != null)
			{
				m_FresherRewardCtrl.ShowRedPoint(unreceivedCount > 0);
			}
		}
		else
		{
			Debug.LogError("WorldUI_MainCut.FresherRewardEffect.data can not be null");
		}
	}

	private void FresherQuestEffect()
	{
		int unawardedCount = FresherQuestData.GetUnAwardCount();
		if (m_FresherQuestCtrl != null)
		{
			m_FresherQuestCtrl.ShowRedPoint(unawardedCount > 0);
		}
	}

	private void VIPEffect()
	{
		CVIPInfo vipInfo = VIPData.Instance.VIPInfo;
		if (vipInfo != null && m_VipCtrl != null)
		{
			// An invalid VIP forces the badge off whatever the growth flag says. The error below
			// is logged when either vipInfo or m_VipCtrl is null.
			if (vipInfo.m_bValid)
			{
				m_VipCtrl.ShowRedPoint(vipInfo.m_bCanGetGrowth);
			}
			else
			{
				m_VipCtrl.ShowRedPoint(false);
			}
		}
		else
		{
			Debug.LogError("WorldUI_MainCut.VIPEffect.vipInfo can not be null");
		}
	}

	private void SetMailTips()
	{
		// The badge is on while MailData reports at least one new mail.
		m_MailCtrl.ShowRedPoint(MailData.NewMailCount > 0);
	}

	private void SigninEffect()
	{
		if (m_SigninCtrl != null)
		{
			m_SigninCtrl.ShowRedPoint(SigninData.NeedToSign());
		}
	}

	private void OnClickVipBtn()
	{
		OpenUI(UIFlag.ui_vip);
	}

	private void OnClickMailBtn()
	{
		OpenUI(UIFlag.ui_mail);
	}

	private void OnClickSigninBtn()
	{
		OpenUI(UIFlag.ui_signin);
	}

	private void OnClickChatBtn()
	{
		OpenUI(UIFlag.ui_chat);
	}

	private void OnClickFresherRewardBtn()
	{
		OpenUI(UIFlag.ui_fresherreward);
	}

	private void OnClickFresherQuestBtn()
	{
		OpenUI(UIFlag.ui_fresherquest);
	}

	private void OpenUI(UIFlag flag, object exData = null)
	{
		// m_BelongWnd's UIID is passed along with the flag. exData defaults to null, and none of
		// this class's callers supply it.
		UIMgr.ShowUISync(flag, exData, m_BelongWnd.UIID);
	}

	private void HideChildObj()
	{
		// Calls IsOpenChildObj with false for every function id in the guide's unlock list.
		if (NewGuideData.UnlockInfo != null)
		{
			List<uint> FunctionID = NewGuideData.UnlockInfo.m_FunctionID;
			for (int i = 0; i < FunctionID.Count; i++)
			{
				IsOpenChildObj(FunctionID[i], false);
			}
		}
	}

	/// <summary>
	/// Handler for UNLOCK_FUNCTION_FINISHSHOW. It reopens the icon for that function and
	/// repositions the grid so the icon takes its slot.
	/// </summary>
	private void OpenChildObj(uint funcID)
	{
		IsOpenChildObj(funcID, true);
		m_AniCtrlsGrid.Reposition();
	}

	/// <summary>
	/// Maps a function id to its control, and skips the call when that control is not assigned.
	/// </summary>
	private void IsOpenChildObj(uint funcID, bool open)
	{
		// UnlockFuncType is a byte enum, so only the id's low 8 bits choose the case; ids with no
		// matching case do nothing.
		switch ((UnlockFuncType)funcID)
		{
			case UnlockFuncType.FresherReward:
				if (m_FresherRewardCtrl != null)
				{
					m_FresherRewardCtrl.IsOpenChildObj(open);
				}
				break;
			case UnlockFuncType.FresherQuest:
				if (m_FresherQuestCtrl != null)
				{
					m_FresherQuestCtrl.IsOpenChildObj(open);
				}
				break;
			case UnlockFuncType.OnlineTime:
				if (m_OnlineRewardCtrl != null)
				{
					m_OnlineRewardCtrl.IsOpenChildObj(open);
				}
				break;
		}
	}
}

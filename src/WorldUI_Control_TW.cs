/*
 * Hides the service-center button in InitData when the HideForIos function switch is on, and turns
 * each button click into the matching platform message through PCommonLogic.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Network.SystemSetting;

public class WorldUI_Control_TW : MonoBehaviour
{
	[SerializeField]
	private UIImageButton m_BtnServiceCenter;

	public WorldUI_Control_TW()
	{
	}

	public void InitData()
	{
		// The button is only ever hidden here, never re-shown, so a button hidden by an earlier
		// call stays hidden even if the switch turns off later.
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.HideForIos))
		{
			m_BtnServiceCenter.gameObject.SetActive(false);
		}
	}

	private void OnClick_InviteFriend()
	{
		PCommonLogic.SendPlatformMessage(PEventMessage.InviteFriend);
	}

	private void OnClick_UserBind()
	{
		PCommonLogic.SendPlatformMessage(PEventMessage.BindAccount);
	}

	private void OnClick_ServiceCenter()
	{
		PCommonLogic.SendPlatformMessage(PEventMessage.ContactUs);
	}

	private void OnClick_NewMatch()
	{
		PCommonLogic.SendPlatformMessage(PEventMessage.Match);
	}

	private void OnClick_Note()
	{
		PCommonLogic.SendPlatformMessage(PEventMessage.Announcement);
	}
}

/*
 * Maps a jump target to a navigation action. Most targets open a UI window through one shared
 * helper. Some first check a feature flag and show an error box when the feature is closed. The
 * star show, magic array and cat treasure targets send requests instead of opening a window here.
 * For cat treasure, a static type field is set before the request goes out, so those two steps
 * must stay in that order.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.CatTreasure;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MiShu;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.MagicArray;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;

public class GoToTargetControl : MonoBehaviour
{
    /// <summary>
    /// Dispatches on jumpTarget. Any value without a case falls to default and does nothing, so the
    /// player gets no error tip for an unhandled target.
    /// </summary>
    public void GotoTarget(JumpType jumpTarget)
    {
        switch (jumpTarget)
        {
            case JumpType.Target_Activity:
                SwitchToActivity();
                break;
            case JumpType.Target_Amusement:
                SwitchToAmusement();
                break;
            case JumpType.Target_CatTreasure:
                SwitchToCatTreasure();
                break;
            case JumpType.Target_DanceGroup:
                SwitchToDanceGroup();
                break;
            case JumpType.Target_Lobby:
                SwitchToLobby();
                break;
            case JumpType.Target_MagicArray:
                SwitchToMagicArray();
                break;
            case JumpType.Target_Mall:
                SwitchToMall();
                break;
            case JumpType.Target_Puzzle:
                SwitchToPuzzle();
                break;
            case JumpType.Target_Ranking:
                SwitchToRanking();
                break;
            case JumpType.Target_Setting:
                SwitchToSetting();
                break;
            case JumpType.Target_SettingTutorial:
                SwitchToTutorial();
                break;
            case JumpType.Target_SevenGoal:
                SwitchToSevenGoal();
                break;
            case JumpType.Target_SevenReward:
                SwitchToSevenReward();
                break;
            case JumpType.Target_SignIn:
                SwitchToSignIn();
                break;
            case JumpType.Target_StarShow:
                SwitchToStarShow();
                break;
            case JumpType.Target_VIP:
                SwitchToVIP();
                break;
            case JumpType.Target_Wedding:
                SwitchToWedding();
                break;
            case JumpType.Target_Welfare:
                SwitchToWelfare();
                break;
            case JumpType.Target_World:
                SwitchToWorld();
                break;
            case JumpType.Target_StarShowMall:
                SwitchToStarShowMall();
                break;
            case JumpType.Target_SpecialMall:
                SwitchToSpecialMall();
                break;
            case JumpType.Target_LanternMall:
                SwitchToLanternMall();
                break;
            case JumpType.Target_DancGroupMall:
                SwitchToDancGroupMall();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each of the shop, hall and window targets that follows only forwards a UIFlag to OpenOtherUI
    /// with no extra data and no open check.
    /// </summary>
    private void SwitchToDancGroupMall()
    {
        OpenOtherUI(UIFlag.ui_dancegroupshop, null);
    }

    private void SwitchToLanternMall()
    {
        OpenOtherUI(UIFlag.ui_lanternshop, null);
    }

    private void SwitchToSpecialMall()
    {
        OpenOtherUI(UIFlag.ui_specialmall, null);
    }

    private void SwitchToStarShowMall()
    {
        OpenOtherUI(UIFlag.ui_starshow_mall, null);
    }

    private void SwitchToWorld()
    {
        OpenOtherUI(UIFlag.ui_world, null);
    }

    private void SwitchToWelfare()
    {
        OpenOtherUI(UIFlag.ui_welfare, null);
    }

    private void SwitchToWedding()
    {
        OpenOtherUI(UIFlag.ui_weddinghall, null);
    }

    private void SwitchToVIP()
    {
        OpenOtherUI(UIFlag.ui_vip, null);
    }

    /// <summary>
    /// Only sends the headline message and opens no window itself, unlike most targets.
    /// </summary>
    private void SwitchToStarShow()
    {
        StarShowMsgSender.SendHeadlineMsg();
    }

    private void SwitchToSignIn()
    {
        OpenOtherUI(UIFlag.ui_signin, null);
    }

    private void SwitchToSevenReward()
    {
        // The null check runs first so that m_bIsOpen is never read on a missing info object. A
        // null object and a closed flag both lead to the jump error tip.
        if (AllActivityData.m_FresherRewardDataInfo != null && AllActivityData.m_FresherRewardDataInfo.m_bIsOpen)
        {
            OpenOtherUI(UIFlag.ui_fresherreward, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToSevenGoal()
    {
        // Gated on a static flag of FresherQuestData, while the seven-reward target checks a field
        // on an activity data object.
        if (FresherQuestData.m_bIsOpen)
        {
            OpenOtherUI(UIFlag.ui_fresherquest, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToTutorial()
    {
        // Opens the same settings window as SwitchToSetting but passes SettingType.Guide as extra
        // data, where SwitchToSetting passes null.
        OpenOtherUI(UIFlag.ui_allgamesetting, SettingType.Guide);
    }

    private void SwitchToSetting()
    {
        OpenOtherUI(UIFlag.ui_allgamesetting, null);
    }

    private void SwitchToRanking()
    {
        OpenOtherUI(UIFlag.ui_ranking, null);
    }

    private void SwitchToPuzzle()
    {
        // When PuzzleData.m_PuzzleOpen is false, the puzzle window is not opened and the jump
        // error tip is shown instead.
        if (PuzzleData.m_PuzzleOpen)
        {
            OpenOtherUI(UIFlag.ui_puzzle, null);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToMagicArray()
    {
        // Gated on the MagicArray switch from SystemManager rather than on a data class flag.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
        {
            // The event name is reported before the request is sent, so it is recorded even if the
            // server never replies.
            GlobalFunc.SendUmengEventName("xingyun_mf");
            var req = new GameMsg_C2S_RequestMagicArrayConfig();
            NetworkMgr.SendMsg(req);
            // Starts waiting for the MSG_S2C_SyncMagicArrayConfig message right after the request
            // is sent. No window is opened in this method.
            MsgWaitMgr.StartWaiting(new GameMsgType[] { GameMsgType.MSG_S2C_SyncMagicArrayConfig });
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void SwitchToLobby()
    {
        OpenOtherUI(UIFlag.ui_lobby, null);
    }

    private void SwitchToDanceGroup()
    {
        OpenOtherUI(UIFlag.ui_dancegrouphall, null);
    }

    private void SwitchToCatTreasure()
    {
        // Picks BindMBTreasure when IsOpenBindMB is true, otherwise MoneyTreasure. The type is
        // assigned before RequestTreasureInfo so it is already set when the request is made.
        if (CatTreasureData.IsOpenBindMB)
        {
            CatTreasureData.TreasureType = CatTreasureType.BindMBTreasure;
        }
        else
        {
            CatTreasureData.TreasureType = CatTreasureType.MoneyTreasure;
        }
        CatTreasureLogic.RequestTreasureInfo();
    }

    private void SwitchToAmusement()
    {
        OpenOtherUI(UIFlag.ui_amusementhall, null);
    }

    private void SwitchToActivity()
    {
        OpenOtherUI(UIFlag.ui_activity, null);
    }

    private void SwitchToMall()
    {
        OpenOtherUI(UIFlag.ui_mall, null);
    }

    /// <summary>
    /// Every window jump goes through here. ui_mishu is passed as both the second and the fourth
    /// argument of ShowUISync, and exData is null for every caller except the tutorial target.
    /// </summary>
    private void OpenOtherUI(UIFlag flag, object exData)
    {
        UIMgr.ShowUISync(flag, UIFlag.ui_mishu, exData, UIFlag.ui_mishu);
    }

    private void ShowErrorTips()
    {
        // Looks up the text under the "Jump_Error" key and shows it in an OK box with a null
        // second argument. All closed-feature cases share this one message.
        string tips = SystemTips.GetTipsContent("Jump_Error");
        TipsBoxControl.ShowOKTipsBox(tips, null);
    }
}

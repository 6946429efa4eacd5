/*
 * Shows the recharge rebate window. On show it fills the rule list from the window data and shows
 * the recharge button only when both the recharge function switch and the charge setting allow it.
 * It then starts loading the rule data. Closing releases that data, broadcasts "CHECK_RECHARGE"
 * and closes the window. The recharge button requests a recharge and hides the window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Charge;

public class RechargeRebateUICtrl : UIWnd
{
    #region Define

    [SerializeField]
    Glob_HelpCtrl mHelpCtrl;

    [SerializeField]
    RechargeRebateUI_RuleItemList m_RewardRuleList;

    [SerializeField]
    GameObject m_RechargeBtn;

    #endregion
    
    public override UIFlag UIID
    {
        get { return UIFlag.ui_rechargerebate; }
    }

    #region Function

    public override void OnShowWnd(WndData wndData)
    {
        // If ExData is not a List of ChargeRuleInfo, the cast gives null. The rule list accepts
        // null and occupies no rows.
        List<ChargeRuleInfo> rewardRuleList = wndData.ExData as List<ChargeRuleInfo>;
        m_RewardRuleList.InitRewardRuleList(rewardRuleList);

        if (m_RechargeBtn != null)
        {
            m_RechargeBtn.SetActive(PrideLor.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && PrideLor.Client.Data.Setting.SystemSetting.IsOpenCharge());
        }
        
        // Started by name, so it runs as a coroutine on this window.
        StartCoroutine("LoadRuleData");
        base.OnShowWnd(wndData);
    }


    #endregion

    #region Coroutine

    IEnumerator LoadRuleData()
    {
        RechargeRebateLoader rechargeRebateLoader = new RechargeRebateLoader();
        // The loader gets the file name and the static data directory settings. Its enumerator is
        // stepped once per frame below.
        IEnumerator itor = rechargeRebateLoader.Load(CommonValue.StaDataDir, CommonValue.StaDataWWWDir, CommonValue.InStaDataDir, CommonValue.InStaDataWWWDir, CommonValue.NetStaDataDir, @"rechargeRebate.txt");

        while (itor.MoveNext())
        {
            yield return null;
        }
    }

    #endregion

    #region Event

    void OnCloseRewardRuleClickEvent()
    {
        // The rule data is released before the broadcast and before the window closes.
        ReChargeRebateMgr.ReleaseRuleData();
        Messenger.Broadcast("CHECK_RECHARGE");
        UIMgr.CloseUI(this); 
    }

    void OnHelpClick()
    {
        if (mHelpCtrl != null)
        {
            mHelpCtrl.SetHelp(SystemTips.GetTipsContent("RechargeRebate_HelpTitle_Txt"), ReChargeRebateMgr.StrRuleData);
            mHelpCtrl.Show();
        }
    }

    //充值点击回调
    void OnRechargeClickEvent()
    {
        MainLogic.RequestRecharge();
        UIMgr.HideUI(UIID);
    }
    #endregion
}

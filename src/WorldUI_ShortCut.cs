/*
 * Runs the world screen's shortcut bar. Each feature button is shown or hidden from a server
 * function switch, the guide-unlock state and feature data, and its red point, particle and "new"
 * marker are set from counts read from static data classes. Start binds server messages to
 * single-feature refreshers. The zone-change messenger event calls InitShortCut, which rebuilds
 * the whole bar through RefreshShortCutArea and then re-lays the grids. m_RedPointsCount and
 * m_ShowParticle are shared by the effect methods within one refresh pass. Several clicks send a
 * request and open their window only when the matching reply message arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.LoveFund;
using PrideLor.Client.Logic.OneYuan;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.MagicArray;
using PrideLor.Client.Logic.CatTreasure;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Network.SystemSetting;
using PrideLor.Client.Network.LoveFund;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.MagicArray;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Loading;

public class WorldUI_ShortCut : NetMonoBehaviour
{
    /// <summary>
    /// True while the bar is expanded. RefreshShortCutArea does nothing while it is false, and
    /// ChangeScale_ByiTween flips it on every menu toggle.
    /// </summary>
    [SerializeField]
    private bool m_IsOn = true;

    [SerializeField]
    private UIGrid m_HorizontalGrid;

    [SerializeField]
    private UIGrid m_VerticleGrid;

    [SerializeField]
    private UIGrid m_SecondHorizontalGrid;

    [SerializeField]
    private ShowEffectControl m_MagicArrayEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_StarShowEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_ActivityEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_WelfareEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_PuzzleEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_CatTreasureEffectCtrl;

    [SerializeField]
    private UIImageButton m_RechargeBtn;

    [SerializeField]
    private GameObject m_RechargeTipObj;

    [SerializeField]
    private GameObject m_FirstRecharge;

    [SerializeField]
    private GameObject m_Recharge;

    [SerializeField]
    private ShowEffectControl m_RechargeEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_OneYuanEffectCtrl;

    [SerializeField]
    private ShowEffectControl m_CumulativeRechargeCtrl;

    [SerializeField]
    private ShowEffectControl m_CumulativeSpendCtrl;

    [SerializeField]
    private ShowEffectControl m_DailyRechargeSpendCtrl;

    [SerializeField]
    private ShowEffectControl m_ExchangeItemCtrl;

    [SerializeField]
    private ShowEffectControl m_LoveFundCtrl;

    [SerializeField]
    private GameObject m_TipObject;

    [SerializeField]
    private GameObject m_TipObjectParent;

    [SerializeField]
    private GameObject[] m_ChildTipObjects;

    [SerializeField]
    private UIWnd m_BelongWnd;

    [SerializeField]
    private GameObject m_Contract;

    [SerializeField]
    private GameObject m_Stretch;

    [SerializeField]
    private UISprite m_DailyRechargeSpr;

    [SerializeField]
    private GameObject m_ContentObj;

    [SerializeField]
    private float m_DelayTime;

    [SerializeField]
    private float m_LifeTime;

    [SerializeField]
    private GameObject m_ToggleForeground;

    [SerializeField]
    private SelectLabel m_RecharegeSpendLabel;

    public Transform TransStarShow
    {
        get { return m_StarShowEffectCtrl == null ? null : m_StarShowEffectCtrl.transform; }
    }

    /// <summary>
    /// Counts the refresh passes in which welfare had something to claim. It is reset at the start
    /// of each full refresh and incremented only by WelfareEffect.
    /// </summary>
    private int m_ReceiveCount = 0;

    /// <summary>
    /// Running total of counted red points. Only ActivityEffect, WelfareEffect, MagicArrayEffect,
    /// PuzzleEffect and CatTreasureEffect add to it. It is reset and read only inside
    /// RefreshShortCutArea, so additions from message handlers between refreshes do not reach
    /// m_TipObject.
    /// </summary>
    private int m_RedPointsCount = 0;

    /// <summary>
    /// Whether the current particle slot should play. SetRechargeBtn sets it from the
    /// first-recharge state, and RefreshShortCutArea later reuses it for the cumulative and daily
    /// buttons.
    /// </summary>
    private bool m_ShowParticle = true;

    /// <summary>
    /// Set by OnClickLoveFund so that the next investor-state reply opens the love fund window
    /// instead of only refreshing the button.
    /// </summary>
    private bool m_IsOpenLoveFund = false;

    /// <summary>
    /// Local position the content moves to while shrinking on collapse. On expand the target
    /// position is Vector3.zero.
    /// </summary>
    Vector3 m_OpenPos = new Vector3(-10, -18, 1);

    /// <summary>
    /// Hides the foreground toggle and the tip parent, then binds each server message to the
    /// refresher for the one button it affects.
    /// </summary>
    void Start()
    {
        if (m_ToggleForeground)
        {
            m_ToggleForeground.SetActive(false);
        }

        if (m_TipObjectParent != null)
        {
            m_TipObjectParent.SetActive(false);
        }
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FinishedFirstPayment, OnGetFirstReChargeGift);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FirstPaymentStateChange, OnFirstPaymentStateChange);

        // Every message in this group re-runs only ActivityEffect, which recounts unread
        // activities for the activity button.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeSpendRewardSuc, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeActivityState, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeSpendNum, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ItemAwardSuc, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, OnRefreshActEffect);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynDailyRechargeSpendRewardState, OnRefreshActEffect);

        // Welfare-related results re-run WelfareEffect, so the welfare red point follows claims
        // and month-card changes.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeSucess, OnRefreshWelfare);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, OnRefreshWelfare);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindInvitationCodeSuc, OnRefreshWelfare);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardSuc, OnRefreshWelfare);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, OnRefreshWelfare);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardSuc, OnRefreshWelfare);

        // 拼图
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncPuzzleData, ShowPuzzleBtn);

        // A free-call notice only updates the red point. The config sync is the reply to the
        // request sent by OnClickMagicArrayBtn.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray, OnNoticeFreeCall);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncMagicArrayConfig);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FreeCallRefresh, OnRefreshCatTreasureFree);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindMBTreasureStart, OnRefreshCatTreasureFree);
        // Reply to CatTreasureLogic.RequestTreasureInfo from OnClickCatTreasure. The window opens
        // here, not at click time.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OpenCatTreasureUI);

        // Reply to the headline request from OnClickStarShow, used to clear the star show "new"
        // marker.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StarShow_GetHeadlineInfoRes, OnGetHeadlineInfoRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnitaryBuyStatus, OnChangeOneyuanState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnitaryBuy_BuyRes, OnChangeOneyuanState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateRewardState, OnRefreshLoveFund);
        // Reply to the requests from OnClickLoveFund. UpdateReceiveState decides between opening
        // the window and refreshing the button.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InvestorReceiveStateResult, UpdateReceiveState);
    }

    /// <summary>
    /// Messenger listeners are added here and removed in OnDisable with the same delegates, so the
    /// bar reacts to them only while active.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        // The star show data calls ShowStarShowTips whenever its tip state changes, which starts
        // or stops that button's particle.
        StarShowData.RegistOnChangeTips(ShowStarShowTips);
        Messenger.AddListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitShortCut);
        Messenger.AddListener("CatTreasure_CloseBindMB", CatTreasureEffect);
        Messenger.AddListener("CHECK_RECHARGE", SetRechargeBtn);
        Messenger<uint>.AddListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        StarShowData.UnRegistOnChangeTips(ShowStarShowTips);
        Messenger.RemoveListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitShortCut);
        Messenger.RemoveListener("CatTreasure_CloseBindMB", CatTreasureEffect);
        Messenger.RemoveListener("CHECK_RECHARGE", SetRechargeBtn);
        Messenger<uint>.RemoveListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
    }

    /// <summary>
    /// Sets the "new" markers before the full refresh. The refresh ends with Reposition, so the
    /// grids are laid out after all activation changes.
    /// </summary>
    public void InitShortCut()
    {
        ShowNewSprite();
        RefreshShortCutArea();
    }

    /// <summary>
    /// Shows the activity button only when it is assigned and unlocked. The unread count both
    /// drives its red point and adds to the shared total; for example, 3 unread adds 3.
    /// </summary>
    public void ActivityEffect()
    {
        if (m_ActivityEffectCtrl != null && NewGuideData.GetUnlockState(UnlockFuncType.Activity))
        {
            m_ActivityEffectCtrl.gameObject.SetActive(true);
            int count = AllActivityData.NotReadCount;
            m_RedPointsCount += count;
            m_ActivityEffectCtrl.ShowRedPoint(count > 0);
        }
        else
        {
            m_ActivityEffectCtrl.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the visibility, red points and particles of every button in a fixed order. Later
    /// sections read flags that earlier sections wrote, so the sections must not be reordered.
    /// </summary>
    private void RefreshShortCutArea()
    {
        if (!m_IsOn)
        {
            return;
        }

        // Totals restart from zero each pass. m_ShowParticle is set to true here but is
        // overwritten by SetRechargeBtn just below.
        m_ReceiveCount = 0;
        m_RedPointsCount = 0;
        m_ShowParticle = true;

        ActivityEffect();

        // Besides the recharge button itself, this sets m_ShowParticle to true only while the
        // first-recharge offer is open and not yet taken. The first-recharge section reads that
        // value.
        SetRechargeBtn();

        if (NewGuideData.UnlockInfo != null)
        {
            // Closes the child object on each button listed in the guide's pending unlock info.
            // OpenChildObj reopens a button's child object when UNLOCK_FUNCTION_FINISHSHOW arrives
            // for it.
            HideChildObj();
        }

        #region 福利
        if (m_WelfareEffectCtrl != null)
        {
            // Welfare is hidden while the HideForIos switch is on, even after it is unlocked.
            if (!SystemManager.SysMgr.GetFunctionState(FunctionSwitch.HideForIos) &&
                NewGuideData.GetUnlockState(UnlockFuncType.Welfare))
            {
                m_WelfareEffectCtrl.gameObject.SetActive(true);
                WelfareEffect();
            }
            else
            {
                m_WelfareEffectCtrl.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 魔法阵
        if (m_MagicArrayEffectCtrl != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray) &&
                NewGuideData.GetUnlockState(UnlockFuncType.MagicArray))
            {
                m_MagicArrayEffectCtrl.gameObject.SetActive(true);
                MagicArrayEffect();
            }
            else
            {
                m_MagicArrayEffectCtrl.gameObject.SetActive(false);
            }
        }

        #endregion

        #region 星秀
        if (m_StarShowEffectCtrl != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarShow) &&
                m_StarShowEffectCtrl != null && NewGuideData.GetUnlockState(UnlockFuncType.StarShow))
            {
                m_StarShowEffectCtrl.gameObject.SetActive(true);
                // Starts the particle from the current star show tip state. Later changes arrive
                // through the ShowStarShowTips callback.
                ShowStarShowTips(StarShowData.HasTips);
            }
            else
            {
                m_StarShowEffectCtrl.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 拼图
        if (m_PuzzleEffectCtrl != null)
        {
            // The puzzle button depends on PuzzleData's open flag rather than a server function
            // switch.
            if (PuzzleData.m_PuzzleOpen && NewGuideData.GetUnlockState(UnlockFuncType.Puzzle))
            {
                m_PuzzleEffectCtrl.gameObject.SetActive(true);
                PuzzleEffect();
            }
            else
            {
                m_PuzzleEffectCtrl.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 猫猫夺宝
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.CatTreasure) &&
            m_CatTreasureEffectCtrl != null && NewGuideData.GetUnlockState(UnlockFuncType.CatTreasure))
        {
            m_CatTreasureEffectCtrl.gameObject.SetActive(true);
            CatTreasureEffect();
        }
        else
        {
            m_CatTreasureEffectCtrl.gameObject.SetActive(false);
        }
        #endregion

        #region 一元购
        if (m_OneYuanEffectCtrl != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.OneYuan) &&
                OneYuanData.IsShowIcon() && NewGuideData.GetUnlockState(UnlockFuncType.OneYuan))
            {
                m_OneYuanEffectCtrl.gameObject.SetActive(true);
                OneYuanEffect();
            }
            else
            {
                m_OneYuanEffectCtrl.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 首充
        if (m_RechargeEffectCtrl != null)
        {
            // If first recharge is still locked, the particle flag is cleared. Both the recharge
            // and one-yuan particles then stay off whatever SetRechargeBtn decided.
            if (NewGuideData.GetUnlockState(UnlockFuncType.FirstRechange))
            {
                m_RechargeEffectCtrl.gameObject.SetActive(true);
            }
            else
            {
                m_RechargeEffectCtrl.gameObject.SetActive(false);
                m_ShowParticle = false;
            }
            m_RechargeEffectCtrl.PlayParticle(m_ShowParticle);
            // The one-yuan particle follows the same flag as the recharge particle, so the two
            // play or stop together.
            m_OneYuanEffectCtrl.PlayParticle(m_ShowParticle);
        }
        #endregion

        // isOneParticle records whether the first-recharge particle is playing, and m_ShowParticle
        // is freed for the cumulative and daily buttons. For example, if first recharge is pending
        // and unlocked, isOneParticle is true, the cumulative particles get false and the daily
        // button is hidden.
        bool isOneParticle = m_ShowParticle;
        m_ShowParticle = true;
        // Both start true, so if either cumulative control is unassigned the whole section is
        // skipped and m_ShowParticle stays true for the daily button.
        bool isCumulativeRecharge = true;
        bool isCumulativeSpend = true;
        #region 累计充值
        if (m_CumulativeRechargeCtrl != null && m_CumulativeSpendCtrl != null)
        {
            if (NewGuideData.GetUnlockState(UnlockFuncType.TotalRechange))
            {
                isCumulativeRecharge = AllActivityData.isOpened(ActivityType.Activity_ChargeReward);
                if (isCumulativeRecharge)
                {
                    m_CumulativeRechargeCtrl.gameObject.SetActive(true);
                    CumulativeRechargeEffect();
                }
                else
                {
                    m_CumulativeRechargeCtrl.gameObject.SetActive(false);
                }
            }
            else
            {
                isCumulativeRecharge = false;
                m_CumulativeRechargeCtrl.gameObject.SetActive(false);
            }

            #region 累计消费
            if (NewGuideData.GetUnlockState(UnlockFuncType.TotalConsume))
            {
                isCumulativeSpend = AllActivityData.isOpened(ActivityType.Activity_SpendReward);
                if (isCumulativeSpend)
                {
                    m_CumulativeSpendCtrl.gameObject.SetActive(true);
                    CumulativeSpendEffect();
                }
                else
                {
                    m_CumulativeSpendCtrl.gameObject.SetActive(false);
                }
            }
            else
            {
                isCumulativeSpend = false;
                m_CumulativeSpendCtrl.gameObject.SetActive(false);
            }
            #endregion

            // With both cumulative buttons open, they play particles only when first recharge is
            // not playing, and isOneParticle becomes true so the daily button below is hidden.
            // With exactly one open, m_ShowParticle is true. With neither open it is false, and
            // the daily button then shows without a particle.
            if (isCumulativeRecharge && isCumulativeSpend)
            {
                m_CumulativeRechargeCtrl.PlayParticle(!isOneParticle);
                m_CumulativeSpendCtrl.PlayParticle(!isOneParticle);
                isOneParticle = true;
            }
            else
            {
                m_ShowParticle = isCumulativeRecharge || isCumulativeSpend;
            }
        }
        #endregion

        #region 每日充值及消费
        // The daily recharge/spend button is offered only when no earlier button claimed the
        // particle slot.
        if (isOneParticle)
        {
            m_DailyRechargeSpendCtrl.gameObject.SetActive(false);
            m_DailyRechargeSpendCtrl.PlayParticle(false);
        }
        else if (m_DailyRechargeSpendCtrl != null)
        {
            if (AllActivityData.isOpened(ActivityType.Activity_ExpenseAndRecharge) &&
                NewGuideData.GetUnlockState(UnlockFuncType.DailyConsume))
            {
                m_DailyRechargeSpendCtrl.gameObject.SetActive(true);
                DailyRechargeSpendEffect();
                m_DailyRechargeSpendCtrl.PlayParticle(m_ShowParticle);
                AwardType awardType = AllActivityData.m_ExpenseAndRechargeDay.GetAwardType();
                // Award type 0 leaves the label unchanged. Otherwise the label index is one less;
                // for example, award type 2 selects text 1.
                if ((int)awardType > 0)
                {
                    m_RecharegeSpendLabel.SetText((int)awardType - 1);
                }
            }
            else
            {
                m_DailyRechargeSpendCtrl.gameObject.SetActive(false);
                m_DailyRechargeSpendCtrl.PlayParticle(false);
            }
        }
        #endregion

        #region 兑换
        if (m_ExchangeItemCtrl != null)
        {
            if (AllActivityData.isOpened(ActivityType.Activity_ItemReward) &&
                NewGuideData.GetUnlockState(UnlockFuncType.Exchange))
            {
                m_ExchangeItemCtrl.gameObject.SetActive(true);
                ExchageItemEffect();
            }
            else
            {
                m_ExchangeItemCtrl.gameObject.SetActive(false);
            }
        }
        #endregion

        RefreshLoveFund();

        if (m_TipObject != null)
        {
            // The summary tip is shown when any counted feature has at least one red point. It
            // does not consider the cumulative, exchange, daily, one-yuan, star show or love fund
            // buttons.
            m_TipObject.SetActive(m_RedPointsCount > 0);
        }

        // Runs last so that each grid closes the gaps left by buttons deactivated above.
        Reposition();
    }

    /// <summary>
    /// Re-lays each assigned grid after buttons were activated or deactivated. Unassigned grids are
    /// skipped.
    /// </summary>
    private void Reposition()
    {
        if (m_HorizontalGrid != null)
        {
            m_HorizontalGrid.Reposition();
        }

        if (m_VerticleGrid != null)
        {
            m_VerticleGrid.Reposition();
        }

        if (m_SecondHorizontalGrid != null)
        {
            m_SecondHorizontalGrid.Reposition();
        }
    }

    /// <summary>
    /// The love fund button disappears once LoveFundData reports all rewards received. It also
    /// needs the function switch, the platform flag and guide unlock.
    /// </summary>
    private void RefreshLoveFund()
    {
        if (m_LoveFundCtrl != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LoveFund) &&
                LoveFundData.IsPlatformOpen && !LoveFundData.HasAllReward &&
                NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
            {
                m_LoveFundCtrl.gameObject.SetActive(true);
                CumulativeLoveFund();
            }
            else
            {
                m_LoveFundCtrl.gameObject.SetActive(false);
            }
        }
    }

    private void OnRefreshLoveFund(GameMsgBase msg)
    {
        RefreshLoveFund();
    }


    /// <summary>
    /// The love fund click flag is consumed here, so only the first reply after a click opens the
    /// window. On the first opening, the server and local data are both told the fund is no longer
    /// new, which clears the marker that ShowNewSprite would show.
    /// </summary>
    private void UpdateReceiveState(GameMsgBase msg)
    {
        if (m_IsOpenLoveFund)
        {
            OpenUI(UIFlag.ui_lovefund);
            m_IsOpenLoveFund = false;
            if (!LoveFundData.IsNewFund)
            {
                GameMsg_C2S_ChangeInvestNew netMsg = new GameMsg_C2S_ChangeInvestNew();
                NetworkMgr.SendMsg(netMsg);
                LoveFundData.IsNewFund = true;
            }
        }
        else
        {
            // A reply that is not tied to a click can change whether the button is visible, so the
            // grids are re-laid as well.
            RefreshLoveFund();
            Reposition();
        }
    }

    void OnNoticeFreeCall(GameMsgBase msg)
    {
        MagicArrayEffect();
    }

    void OnGetFirstReChargeGift(GameMsgBase msg)
    {
        SetRechargeBtn();
    }

    void OnFirstPaymentStateChange(GameMsgBase msg)
    {
        SetRechargeBtn();
    }

    void OnRefreshActEffect(GameMsgBase msg)
    {
        ActivityEffect();
    }

    void OnRefreshWelfare(GameMsgBase msg)
    {
        WelfareEffect();
    }

    void OnRefreshCatTreasureFree(GameMsgBase msg)
    {
        CatTreasureEffect();
    }

    void ShowPuzzleBtn(GameMsgBase msg)
    {
        PuzzleEffect();
    }

    /// <summary>
    /// The window opens only if the synced config marks the magic array open. Otherwise an OK tip
    /// box is shown.
    /// </summary>
    void OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        if (MagicArrayData.IsOpen)
        {
            OpenUI(UIFlag.ui_magicarray);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"));
        }
    }

    /// <summary>
    /// After opening the window, a still-set "new" flag is cleared on the server and in the local
    /// dictionary in the same step, so ShowNewSprite stops showing the marker.
    /// </summary>
    void OpenCatTreasureUI(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_world, UIFlag.ui_world);
        if (PlayerSetting.FunctionIsNewDic.ContainsKey((byte)FunctionType.CatTreasure) &&
            PlayerSetting.FunctionIsNewDic[(byte)FunctionType.CatTreasure])
        {
            GameMSG_C2S_CloseNewFuntionPoint closeMsg = new GameMSG_C2S_CloseNewFuntionPoint { m_FunctionType = (byte)FunctionType.CatTreasure };
            NetworkMgr.SendMsg(closeMsg);
            PlayerSetting.FunctionIsNewDic[(byte)FunctionType.CatTreasure] = false;
        }
    }

    /// <summary>
    /// Clears the star show "new" flag the same way as the cat treasure handler, but opens no
    /// window.
    /// </summary>
    void OnGetHeadlineInfoRes(GameMsgBase msg)
    {
        if (PlayerSetting.FunctionIsNewDic.ContainsKey((byte)FunctionType.StarShow) &&
            PlayerSetting.FunctionIsNewDic[(byte)FunctionType.StarShow])
        {
            GameMSG_C2S_CloseNewFuntionPoint closeMsg = new GameMSG_C2S_CloseNewFuntionPoint { m_FunctionType = (byte)FunctionType.StarShow };
            NetworkMgr.SendMsg(closeMsg);
            PlayerSetting.FunctionIsNewDic[(byte)FunctionType.StarShow] = false;
        }
    }

    void OnChangeOneyuanState(GameMsgBase msg)
    {
        // The assigned one-yuan control must be a ShowEffectControl_oneyuan. The explicit cast
        // throws if it is any other ShowEffectControl.
        ShowEffectControl_oneyuan effectControl_oneyuan = (ShowEffectControl_oneyuan)m_OneYuanEffectCtrl;
        effectControl_oneyuan.RefreshUI();
    }

    /// <summary>
    /// The red point follows whether any free call exists, while the total grows by the returned
    /// call count; for example, two free calls add 2.
    /// </summary>
    void MagicArrayEffect()
    {
        if (m_MagicArrayEffectCtrl != null)
        {
            int nCount = 0;
            bool hasFree = MagicArrayData.HasFreeCall(out nCount);
            m_MagicArrayEffectCtrl.ShowRedPoint(hasFree);
            m_RedPointsCount += nCount;
        }
    }

    /// <summary>
    /// Checks every welfare type from Checkin up to but not including Max. A type counts when its
    /// handler exists, is open and reports a claimable state. For example, three such types set the
    /// red point, add one to m_ReceiveCount and add 3 to the total.
    /// </summary>
    void WelfareEffect()
    {
        int nCount = 0;
        for (EWelfareType i = EWelfareType.Checkin; i < EWelfareType.Max; ++i)
        {
            IWelfare wf = WalfareFactory.GetWalfareByType(i);
            if (wf != null && wf.IsOpening() && wf.GetState())
            {
                nCount++;
            }
        }

        if (m_WelfareEffectCtrl != null)
        {
            if (nCount > 0)
            {
                m_ReceiveCount++;
            }
            m_WelfareEffectCtrl.ShowRedPoint(nCount > 0);
            m_RedPointsCount += nCount;
        }
    }

    /// <summary>
    /// nCount is at most 1 because the loop stops at the first ready puzzle. A puzzle is ready when
    /// it is not completed (m_CompleteTime &lt;= 0) and enough normal pieces are owned, or enough
    /// special pieces are owned for a non-zero requirement.
    /// </summary>
    void PuzzleEffect()
    {
        int nCount = 0;
        for (int i = 0; i < PuzzleData.m_PuzzleList.Count; ++i)
        {
            uint nNormalOwn = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(PuzzleData.m_PuzzleList[i].m_NormalItem.m_nItemID);
            uint nSpecialOwn = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nItemID);

            if (PuzzleData.m_PuzzleList[i].m_CompleteTime <= 0)
            {
                // The non-zero check stops a zero special requirement from always matching. For
                // example, needing 10 normal pieces while owning 4, with a special need of 0, is
                // not ready.
                if ((nNormalOwn >= PuzzleData.m_PuzzleList[i].m_NormalItem.m_nCount) || 
                    (nSpecialOwn >= PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount && PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount > 0))
                {
                    nCount++;
                    break;
                }
            }
        }

        if (m_PuzzleEffectCtrl != null)
        {
            m_PuzzleEffectCtrl.ShowRedPoint(nCount > 0);
        }
        m_RedPointsCount += nCount;
    }

    /// <summary>
    /// The free-times count is read only when the control is assigned. Otherwise nCount stays 0 and
    /// adds nothing.
    /// </summary>
    void CatTreasureEffect()
    {
        int nCount = 0;
        if (m_CatTreasureEffectCtrl != null)
        {
            CatTreasureData.HasFreeTimes(out nCount);
            m_CatTreasureEffectCtrl.ShowRedPoint( nCount > 0);
        }
        m_RedPointsCount += nCount;
    }

    /// <summary>
    /// A function missing from the new-flag dictionary gets no "new" marker. The love fund marker
    /// shows while LoveFundData.IsNewFund is false.
    /// </summary>
    void ShowNewSprite()
    {
        if (PlayerSetting.FunctionIsNewDic.ContainsKey((byte)FunctionType.StarShow) && m_StarShowEffectCtrl != null)
        {
            m_StarShowEffectCtrl.OpenNewSprite(PlayerSetting.FunctionIsNewDic[(byte)FunctionType.StarShow]);
        }
        else
        {
            m_StarShowEffectCtrl.OpenNewSprite(false);
        }

        if (PlayerSetting.FunctionIsNewDic.ContainsKey((byte)FunctionType.CatTreasure) && m_CatTreasureEffectCtrl != null)
        {
            m_CatTreasureEffectCtrl.OpenNewSprite(PlayerSetting.FunctionIsNewDic[(byte)FunctionType.CatTreasure]);
        }
        else
        {
            m_CatTreasureEffectCtrl.OpenNewSprite(false);
        }

        if (!LoveFundData.IsNewFund)
        {
            m_LoveFundCtrl.OpenNewSprite(true);
        }
        else
        {
            m_LoveFundCtrl.OpenNewSprite(false);
        }
    }

    #region 节点点擊
    /// <summary>
    /// The mode is chosen before the request because the data class uses TreasureType for that
    /// request. The window opens later in OpenCatTreasureUI.
    /// </summary>
    void OnClickCatTreasure()
    {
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

    void OnClickStarShow()
    {
        // Moves the star show guide past its entry step before requesting the headline. The reply
        // handler then clears the "new" marker.
        if (StarShowData.CurGuideStep == StarShowGuideStep.EnterStarShow)
        {
            StarShowData.GoToNextGuide();
        }

        StarShowMsgSender.SendHeadlineMsg();
    }

    void OnClickSigninBtn()
    {
        OpenUI(UIFlag.ui_signin);
    }

    void OnClickMagicArrayBtn()
    {
        // The event name is reported even when the function switch is off. The request and wait
        // happen only when the switch is on.
        GlobalFunc.SendUmengEventName("xingyun_mf");
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
        {
            GameMsg_C2S_RequestMagicArrayConfig msg = new GameMsg_C2S_RequestMagicArrayConfig();
            NetworkMgr.SendMsg(msg);
            // Waits for the config reply, which OnSyncMagicArrayConfig handles by opening the
            // window or showing a tip.
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
        }
    }

    void OnClickWelfare()
    {
        OpenUI(UIFlag.ui_welfare);
    }

    void OnActivateGift()
    {
        OpenUI(UIFlag.ui_activity);

    }

    void OnClickPuzzleBtn()
    {
        OpenUI(UIFlag.ui_puzzle);
    }

    /// <summary>
    /// Sends both requests and flags the click. The window opens in UpdateReceiveState when the
    /// investor-state reply arrives.
    /// </summary>
    void OnClickLoveFund()
    {
        LoveFundLogic.RequestInvestCount();
        LoveFundLogic.RequestRewardState();
        m_IsOpenLoveFund = true;
    }

    /// <summary>
    /// Shows the recharge button only when both the function switch and SystemSetting allow
    /// charging. It swaps the first-recharge and normal recharge objects, and it writes
    /// m_ShowParticle for RefreshShortCutArea.
    /// </summary>
    void SetRechargeBtn()
    {
        if (m_RechargeBtn != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && SystemSetting.IsOpenCharge())
            {
                m_RechargeBtn.gameObject.SetActive(true);
                string spr = string.Empty;
                if (SystemManager.SysMgr.m_FirstRechargeOpen &&
                    !CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge)
                {
                    spr = "t_shouchong";
                    m_Recharge.SetActive(false);
                    m_FirstRecharge.SetActive(true);
                    m_ShowParticle = true;
                }
                else
                {
                    spr = "t_chongzhi";
                    m_Recharge.SetActive(true);
                    m_FirstRecharge.SetActive(false);
                    m_ShowParticle = false;
                }
                // The same sprite is set for every button state, so hovering or pressing keeps the
                // current first-recharge or normal image.
                m_RechargeBtn.target.spriteName = spr;
                m_RechargeBtn.normalSprite = spr;
                m_RechargeBtn.hoverSprite = spr;
                m_RechargeBtn.pressedSprite = spr;
            }
            else
            {
                m_RechargeBtn.gameObject.SetActive(false);
            }
        }
        if (m_RechargeTipObj != null)
        {
            // Measured from today's midnight, so the tip returns on the second calendar day after
            // a click. For example, a click yesterday at 10:00 gives 14 hours (no tip), while a
            // click two days ago at 10:00 gives 1 day and 14 hours (tip shown).
            bool showTip = DateTime.Today.Subtract(PlayerSetting.LastRechargeClickTime) >= TimeSpan.FromDays(1);
            m_RechargeTipObj.SetActive(showTip);
        }
    }

    /// <summary>
    /// Checks SystemManager's m_RechargeOpen flag rather than the Recharge function switch. Players
    /// who have not taken an open first-recharge offer get that window; everyone else goes through
    /// RequestRechargeEnable.
    /// </summary>
    void OnClickRecharge()
    {
        if (PrideLor.Client.Network.SystemSetting.SystemManager.SysMgr.m_RechargeOpen && SystemSetting.IsOpenCharge())
        {
            if (SystemManager.SysMgr.m_FirstRechargeOpen)
            {
                if (CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge)
                {
                    RequestRechargeEnable();
                }
                else
                {
                    UIMgr.ShowUISync(UIFlag.ui_firstrecharge, m_BelongWnd.UIID, null);
                }
            }
            else
            {
                RequestRechargeEnable();
            }
            // Recorded only when recharge is open. The tip is hidden again when SetRechargeBtn
            // next runs.
            PlayerSetting.LastRechargeClickTime = DateTime.Now;
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Recharge_RechargeNotOpen"));
        }
    }

    /// <summary>
    /// Players who are not yet VIP, while the VIP rules flag is set, see the VIP tips window.
    /// Otherwise the server is asked whether recharge rewards are enabled, and the client waits for
    /// that reply.
    /// </summary>
    void RequestRechargeEnable()
    {
        if (VIPData.HasShowRules && !VIPData.Instance.HasBecomeVip())
        {
            VIPData.SetVipTipsType(VIPTipsType.VipRechange);
            UIMgr.ShowUISync(UIFlag.ui_vipactivetips);
        }
        else
        {
            GameMsg_C2S_RechargeRewardEnable msg = new GameMsg_C2S_RechargeRewardEnable();
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RechargeRewardEnable);
        }
    }

    void OnClickOneYuanBtn()
    {
        OpenUI(UIFlag.ui_oneyuan);
        // Marking it read clears the one-yuan red point the next time OneYuanEffect runs.
        if (!OneYuanData.HasRead())
        {
            OneYuanData.SetRead();
        }
    }

    void OneYuanEffect()
    {
        if (m_OneYuanEffectCtrl != null)
        {
            m_OneYuanEffectCtrl.ShowRedPoint(OneYuanData.IsShowIcon() && !OneYuanData.HasRead());
        }
    }

    void OnClickCumulativeRechargeBtn()
    {
        OnClickActivityCenter(ActivityType.Activity_ChargeReward);
    }

    void OnClickCumulativeSpendBtn()
    {
        OnClickActivityCenter(ActivityType.Activity_SpendReward);
    }

    void CumulativeRechargeEffect()
    {
        int nCount = AllActivityData.GetChargeRewardNum();
        m_CumulativeRechargeCtrl.ShowRedPoint(nCount > 0);
    }

    void CumulativeSpendEffect()
    {
        int nCount = AllActivityData.GetSpendRewardNum();
        m_CumulativeSpendCtrl.ShowRedPoint(nCount > 0);
    }

    /// <summary>
    /// A pending investment reward adds one to the reward count. For example, RewardCount 0 with
    /// state HasInvestReward gives 1 and shows the red point.
    /// </summary>
    void CumulativeLoveFund()
    {
        int nCount = LoveFundData.RewardCount;
        if (LoveFundData.CurInvestState == FundInvestState.HasInvestReward)
        {
            nCount += 1;
        }
        m_LoveFundCtrl.ShowRedPoint(nCount > 0);
    }

    void OnClickDailyRechargeSpendBtn()
    {
        OnClickActivityCenter(ActivityType.Activity_ExpenseAndRecharge);
    }

    void DailyRechargeSpendEffect()
    {
        ActivityReadState(ActivityType.Activity_ExpenseAndRecharge, m_DailyRechargeSpendCtrl);
    }

    void OnClickExchangeItemBtn()
    {
        OnClickActivityCenter(ActivityType.Activity_ItemReward);
    }

    void ExchageItemEffect()
    {
        int nCount = AllActivityData.GetCanExchangeNum();
        m_ExchangeItemCtrl.ShowRedPoint(nCount > 0);
    }

    /// <summary>
    /// Opens the activity center at the given type only if the activity list contains that type. It
    /// uses the first match and does nothing when there is none.
    /// </summary>
    private void OnClickActivityCenter(ActivityType actType)
    {
        foreach (AllActivityInfo info in AllActivityData.m_AllActList)
        {
            if (info != null && info.m_ActivityType == (byte)actType)
            {
                ActCenWndParam param = new ActCenWndParam();
                param.m_ActType = (byte)actType;
                UIMgr.ShowUISync(UIFlag.ui_activitycenter, param, m_BelongWnd.UIID);
                break;
            }
        }
    }

    /// <summary>
    /// The red point shows whether the first activity of that type is unread. If no activity of
    /// that type exists, the red point is left as it was.
    /// </summary>
    void ActivityReadState(ActivityType actType, ShowEffectControl control)
    {
        if (control != null)
        {
            for (int i = 0; i < AllActivityData.m_AllActList.Count; i++)
            {
                AllActivityInfo info = AllActivityData.m_AllActList[i];
                if (info != null && info.m_ActivityType == (byte)actType)
                {
                    control.ShowRedPoint(!info.m_hasRead);
                    break;
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Opens the window above the world UI, with optional extra data for it.
    /// </summary>
    void OpenUI(UIFlag flag, object exData = null)
    {
        UIMgr.ShowUISync(flag, exData, UIFlag.ui_world);
    }

    #region

    /// <summary>
    /// Star show tips are shown by its particle rather than a red point.
    /// </summary>
    private void ShowStarShowTips(bool isShow)
    {
        if (m_StarShowEffectCtrl != null)
        {
            m_StarShowEffectCtrl.PlayParticle(isShow);
        }
    }

    /// <summary>
    /// Closes the child object for every function in the guide's unlock list. RefreshShortCutArea
    /// calls this before its sections run.
    /// </summary>
    void HideChildObj()
    {
        if (NewGuideData.UnlockInfo != null)
        {
            List<uint> lstUnlockID = NewGuideData.UnlockInfo.m_FunctionID;
            for (int i = 0; i < lstUnlockID.Count; ++i)
            {
                IsOpenChildObj(lstUnlockID[i], false);
            }
        }
    }

    /// <summary>
    /// Messenger callback for a finished unlock display. Grids are re-laid because opening a child
    /// object can change a button's layout.
    /// </summary>
    void OpenChildObj(uint funcID)
    {
        IsOpenChildObj(funcID);
        Reposition();
    }

    /// <summary>
    /// Maps a guide function ID to its button and opens or closes that button's child object. IDs
    /// with no case here, and unassigned controls, are ignored.
    /// </summary>
    void IsOpenChildObj(uint funcID, bool open = true)
    {
        switch ((UnlockFuncType)funcID)
        {
            case UnlockFuncType.Puzzle:
                if (m_PuzzleEffectCtrl != null)
                {
                    m_PuzzleEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.MagicArray:
                if (m_MagicArrayEffectCtrl != null)
                {
                    m_MagicArrayEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.CatTreasure:
                if (m_CatTreasureEffectCtrl != null)
                {
                    m_CatTreasureEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.FirstRechange:
                if (m_RechargeEffectCtrl != null)
                {
                    m_RechargeEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.TotalRechange:
                if (m_CumulativeRechargeCtrl != null)
                {
                    m_CumulativeRechargeCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.DailyConsume:
                if (m_DailyRechargeSpendCtrl != null)
                {
                    m_DailyRechargeSpendCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.Exchange:
                if (m_ExchangeItemCtrl != null)
                {
                    m_ExchangeItemCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.StarShow:
                if (m_StarShowEffectCtrl != null)
                {
                    m_StarShowEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.Activity:
                if (m_ActivityEffectCtrl != null)
                {
                    m_ActivityEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.Welfare:
                if (m_WelfareEffectCtrl != null)
                {
                    m_WelfareEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.TotalConsume:
                if (m_CumulativeSpendCtrl != null)
                {
                    m_CumulativeSpendCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.OneYuan:
                if (m_OneYuanEffectCtrl != null)
                {
                    m_OneYuanEffectCtrl.IsOpenChildObj(open);
                }
                break;
            case UnlockFuncType.LoveFund:
                if (m_LoveFundCtrl != null)
                {
                    m_LoveFundCtrl.IsOpenChildObj(open);
                }
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// ChangeScale_ByiTween flips m_IsOn first, so these calls use the new state: after collapsing,
    /// m_Contract is hidden and m_Stretch is shown. If m_ContentObj is unassigned, m_IsOn does not
    /// change.
    /// </summary>
    void OnClickMenu()
    {
        ChangeScale_ByiTween();
        UIUtils.SetActive(m_Contract, m_IsOn);
        UIUtils.SetActive(m_Stretch, !m_IsOn);
    }

    private void ChangeScale_ByiTween()
    {
        if (m_ContentObj != null)
        {
            // Stops running tweens first, so a quick second click starts from the current pose
            // instead of stacking animations.
            iTween.Stop(m_ContentObj, "move");
            iTween.Stop(m_ContentObj, "scale");

            Vector3 endScale = Vector3.zero;
            Vector3 endPos = Vector3.zero;

            // Collapsing shrinks the content to 0.1 and moves it to m_OpenPos while it is still
            // active. Expanding activates the content first so the growth is visible, scaling to
            // one at the zero position.
            if (m_IsOn)
            {
                m_IsOn = false;
                endScale = new Vector3(0.1f, 0.1f, 1);
                endPos = m_OpenPos;
            }
            else
            {
                m_IsOn = true;
                UIUtils.SetActive(m_ContentObj, m_IsOn);
                endScale = Vector3.one;
            }

            Hashtable args_pos = new Hashtable();
            args_pos.Add("islocal", true);
            args_pos.Add("time", 0.1f);
            args_pos.Add("position", endPos);
            iTween.MoveTo(m_ContentObj, args_pos);

            Hashtable scaleHash = new Hashtable();
            scaleHash.Add("scale", endScale);
            scaleHash.Add("time", 0.1f);
            scaleHash.Add("delay", 0.0f);
            scaleHash.Add("easetype", iTween.EaseType.linear);
            // iTween calls OnCompleteScale on this object when the 0.1-second scale finishes.
            scaleHash.Add("oncomplete", "OnCompleteScale");
            scaleHash.Add("oncompletetarget", gameObject);
            iTween.ScaleTo(m_ContentObj, scaleHash);
        }
    }

    /// <summary>
    /// 缩放操作执行完成后执行
    /// </summary>
    private void OnCompleteScale()
    {
        // After a collapse this hides the content. After an expand it leaves the content active.
        UIUtils.SetActive(m_ContentObj, m_IsOn);
    }
}

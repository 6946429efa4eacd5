using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network;
using PrideLor.Client.Network.MsgSys.Pack;
using UnityEngine;

/// <summary>
/// The star show sign-up window: its fan and idol views, refreshed from the server, and the model
/// view of the player picked in them.
/// </summary>
public class StarShowSignUICtrl : UIWnd
{
    [SerializeField]
    private StarShowSignUI_Funs m_FunsView = null;
    [SerializeField]
    private StarShowSignUI_Idol m_IdolView = null;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_starshow_signup; }
    }

    /// <summary>
    /// The player the model view shows (the renderer draws it): who, in which clothes, whether online.
    /// </summary>
    public BriefAttr ShowingPlayer { get; private set; }

    public List<uint> ShowingClothList { get; private set; }

    public bool IsShowingOnline { get; private set; }

    /// <summary>
    /// Starts the view the window is opened for (its extra data, an EStarShowSignUpViewType) and
    /// hides the other.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        foreach (AStarShowBaseUI view in new AStarShowBaseUI[] { m_FunsView, m_IdolView })
        {
            if (Equals(view.ViewType, wndData.ExData))
            {
                view.InitUIView(this).FillData(null);
            }
            else
            {
                view.HideUIView();
            }
        }
    }

    public override void OnHideWnd()
    {
        m_FunsView.HideUIView();
        m_IdolView.HideUIView();
        base.OnHideWnd();
    }

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StarShow_RefreshFanInfoRes, OnRefreshFanInfoRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StarShow_RefreshIdolInfoRes, OnRefreshIdolInfoRes);
    }

    public void ShowPlayer(List<uint> clothList, BriefAttr briefAttr, bool isOnline)
    {
        ShowingPlayer = briefAttr;
        ShowingClothList = clothList;
        IsShowingOnline = isOnline;
    }

    public void CloseCurrentWindow()
    {
        UIMgr.CloseUI(this);
    }

    public void ReqRefreshFanInfo()
    {
        m_FunsView.IsShowRefreShBtn = false;
        NetworkMgr.SendMsg(new GameMsgBase(GameMsgType.MSG_C2S_StarShow_RefreshFanInfo));
    }

    public void ReqRefreshIdolInfo()
    {
        m_IdolView.IsShowRefreShBtn = false;
        NetworkMgr.SendMsg(new GameMsgBase(GameMsgType.MSG_C2S_StarShow_RefreshIdolInfo));
    }

    /// <summary>
    /// The guide step shown is done: the guide goes on to the next.
    /// </summary>
    public void UpdateGuideData()
    {
        StarShowSignInfoData.CurrentStarShowSignUpGuideSmallStep++;
    }

    void OnRefreshFanInfoRes(GameMsgBase msg)
    {
        m_FunsView.IsShowRefreShBtn = true;
        if (m_FunsView.gameObject.activeInHierarchy)
        {
            m_FunsView.FillData(null);
        }
    }

    void OnRefreshIdolInfoRes(GameMsgBase msg)
    {
        m_IdolView.IsShowRefreShBtn = true;
        if (m_IdolView.gameObject.activeInHierarchy)
        {
            m_IdolView.RefreshList();
        }
    }
}

using UnityEngine;
using PrideLor.Client.Common;

/// <summary>
/// The main-city window: it holds the platform buttons, the activity icons and the shortcut bar,
/// and starts them when shown.
/// </summary>
public class WorldUI_Control : UIWnd
{
    [SerializeField]
    private WorldUI_Control_TW m_ControlTW;
    [SerializeField]
    private WorldUI_MainCut m_MainCut;
    [SerializeField]
    private WorldUI_ShortCut m_ShortCut;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_world; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (m_ControlTW != null)
        {
            m_ControlTW.InitData();
        }
        if (m_MainCut != null)
        {
            m_MainCut.InitMainCut();
        }
        if (m_ShortCut != null)
        {
            m_ShortCut.InitShortCut();
        }
    }
}

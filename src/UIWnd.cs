using UnityEngine;
using PrideLor.Client.Common;

/// <summary>
/// A window. It registers with UIMgr when it wakes; UIMgr activates it and calls OnShowWnd, or
/// OnRefreshWnd when it is already showing, and calls OnHideWnd before deactivating it.
/// </summary>
public abstract class UIWnd : MonoBehaviour
{
    public abstract UIFlag UIID { get; }

    /// <summary>
    /// Whether the window has what it needs to be seen; set on show, cleared on hide.
    /// </summary>
    public bool ReadyShow { get; set; }

    protected virtual void Awake()
    {
        UIMgr.RegisterWnd(this);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void OnShowWnd(WndData wndData)
    {
        ReadyShow = true;
    }

    public virtual void OnRefreshWnd()
    {
        ReadyShow = true;
    }

    public virtual void OnHideWnd()
    {
        ReadyShow = false;
    }
}

/// <summary>
/// A window opened from the main menu.
/// </summary>
public abstract class UIMenuWnd : UIWnd
{
}

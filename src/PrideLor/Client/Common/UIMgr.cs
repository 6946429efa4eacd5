using System.Collections.Generic;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Opens and closes windows by flag and records which are showing, with the data each was
    /// opened with. A flag whose window is not part of this program is recorded all the same.
    /// </summary>
    public static class UIMgr
    {
        private static readonly Dictionary<UIFlag, UIWnd> m_WndDic = new Dictionary<UIFlag, UIWnd>();
        private static readonly Dictionary<UIFlag, WndData> m_ShowingDic = new Dictionary<UIFlag, WndData>();

        public static void RegisterWnd(UIWnd wnd)
        {
            m_WndDic[wnd.UIID] = wnd;
        }

        public static void ShowUISync(UIFlag flag, object exData = null, UIFlag parentFlag = UIFlag.None)
        {
            ShowUI(flag, new WndData(exData, parentFlag, UIFlag.None));
        }

        public static void ShowUISync(UIFlag flag, UIFlag parentFlag, object exData, UIFlag returnFlag = UIFlag.None)
        {
            ShowUI(flag, new WndData(exData, parentFlag, returnFlag));
        }

        public static void ShowUISync(UIFlag flag, UIFlag parentFlag, UIFlag returnFlag)
        {
            ShowUI(flag, new WndData(null, parentFlag, returnFlag));
        }

        /// <summary>
        /// A window already showing is refreshed instead of shown again.
        /// </summary>
        private static void ShowUI(UIFlag flag, WndData wndData)
        {
            bool isShowing = m_ShowingDic.ContainsKey(flag);
            m_ShowingDic[flag] = wndData;
            UIWnd wnd = GetWnd(flag);
            if (wnd != null)
            {
                wnd.gameObject.SetActive(true);
                if (isShowing)
                {
                    wnd.OnRefreshWnd();
                }
                else
                {
                    wnd.OnShowWnd(wndData);
                }
            }
        }

        public static void CloseUI(UIWnd wnd)
        {
            HideUI(wnd.UIID);
        }

        public static void HideUI(UIFlag flag)
        {
            if (m_ShowingDic.Remove(flag))
            {
                UIWnd wnd = GetWnd(flag);
                if (wnd != null)
                {
                    wnd.OnHideWnd();
                    wnd.gameObject.SetActive(false);
                }
            }
        }

        public static bool IsUIShowing(UIFlag flag)
        {
            return m_ShowingDic.ContainsKey(flag);
        }

        /// <summary>
        /// The data a showing window was opened with, or null when it is not showing.
        /// </summary>
        public static WndData GetWndData(UIFlag flag)
        {
            WndData wndData;
            return m_ShowingDic.TryGetValue(flag, out wndData) ? wndData : null;
        }

        private static UIWnd GetWnd(UIFlag flag)
        {
            UIWnd wnd;
            return m_WndDic.TryGetValue(flag, out wnd) && wnd != null ? wnd : null;
        }
    }
}

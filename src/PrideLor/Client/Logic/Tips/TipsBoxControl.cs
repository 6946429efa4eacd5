using System;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic.Tips
{
    /// <summary>
    /// What a message box is opened with: its text and what each of its buttons does.
    /// </summary>
    public class TipsBoxParam
    {
        public string m_Content;
        public bool m_IsYesNo;
        public Action m_OnYes;
        public Action m_OnNo;
    }

    /// <summary>
    /// Opens the message box (ui_tipsbox) with a text and an OK button, or Yes and No buttons.
    /// </summary>
    public static class TipsBoxControl
    {
        public static void ShowOKTipsBox(string content, Action onOk = null)
        {
            UIMgr.ShowUISync(UIFlag.ui_tipsbox, new TipsBoxParam { m_Content = content, m_OnYes = onOk });
        }

        public static void ShowYesNoTipsBox(string content, Action onYes, Action onNo)
        {
            UIMgr.ShowUISync(UIFlag.ui_tipsbox, new TipsBoxParam { m_Content = content, m_IsYesNo = true, m_OnYes = onYes, m_OnNo = onNo });
        }
    }
}

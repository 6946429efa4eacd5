/*
 * Null-tolerant helpers: each one does nothing when its object is null.
 */
using UnityEngine;
using PrideLor.Client.Data.Tips;

namespace PrideLor.Client.Common
{
    public static class UIUtils
    {
        public static void SetActive(GameObject go, bool isActive)
        {
            if (go != null)
            {
                go.SetActive(isActive);
            }
        }

        public static void SetButtonEnable(UIImageButton button, bool isEnable)
        {
            if (button != null)
            {
                button.isEnabled = isEnable;
            }
        }

        /// <summary>
        /// Shows the text of a tips key on the label.
        /// </summary>
        public static void LabelShow(UILabel label, string tipsKey)
        {
            if (label != null)
            {
                // The text is the content SystemTips returns for the key.
                label.text = SystemTips.GetTipsContent(tipsKey);
            }
        }
    }
}

using UnityEngine;
using PrideLor.Client.Data.StaticData;

/// <summary>
/// The tips of an item: its name.
/// </summary>
public class ItemTips_ViewCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_NameLabel;

    public void ShowTips(CItemInfo itemInfo)
    {
        if (m_NameLabel != null && itemInfo != null)
        {
            m_NameLabel.text = itemInfo.m_strName;
        }
    }
}

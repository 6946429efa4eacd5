/*
 * A medal cell that shows the medal's icon and name and toggles its VIP mark. Every assignment
 * first checks that the referenced component is set.
 */
using UnityEngine;
using PrideLor.Client.Logic.Medal;

/// <summary>
/// One medal cell: its icon, its name and the VIP mark.
/// </summary>
public class MedalUI_MedalEquipItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_IconSprite;
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private GameObject m_VipMark;

    /// <summary>
    /// The property can only be written. With no mark assigned, the value is ignored.
    /// </summary>
    public bool IsVipReward
    {
        set
        {
            if (m_VipMark != null)
            {
                m_VipMark.SetActive(value);
            }
        }
    }

    /// <summary>
    /// A null info throws.
    /// </summary>
    public void InitEquipItem(MedalInfo info)
    {
        if (m_IconSprite != null)
        {
            m_IconSprite.spriteName = info.m_strIcon;
        }
        if (m_NameLabel != null)
        {
            m_NameLabel.text = info.m_strName;
        }
    }
}

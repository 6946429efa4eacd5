using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Data.StaticData;

/// <summary>
/// One goods cell: an item with its count, or an amount of a currency, and the VIP mark.
/// </summary>
public class GlobUI_GoodsItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_IconSprite;
    [SerializeField]
    private UILabel m_CountLabel;
    [SerializeField]
    private GameObject m_VipMark;

    /// <summary>
    /// The item shown, or 0 for a currency.
    /// </summary>
    public uint ItemID { get; private set; }

    /// <summary>
    /// The currency shown, or None for an item.
    /// </summary>
    public ItemNumerical_Type CoinType { get; private set; }

    public int Count { get; private set; }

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

    public void InitGlobItem(uint itemID, ushort count, int matune)
    {
        ItemID = itemID;
        CoinType = ItemNumerical_Type.None;
        ShowItemIcon(itemID);
        ShowCount(count);
    }

    public void InitGlobItem(IItemBriefInfo itemInfo)
    {
        InitGlobItem(itemInfo.ItemId, itemInfo.Count, itemInfo.Matune);
    }

    public void InitGlobItem(ItemNumerical_Type coinType, int value)
    {
        ItemID = 0;
        CoinType = coinType;
        if (m_IconSprite != null)
        {
            m_IconSprite.spriteName = "icon_" + coinType;
        }
        ShowCount(value);
    }

    public void InitClobItem(CQuestNumerical numerical)
    {
        InitGlobItem(numerical.m_ItemType, numerical.Value);
    }

    public void InitMoney(int money)
    {
        InitGlobItem(ItemNumerical_Type.Money, money);
    }

    public void InitMbindcoin(int bindMCoin)
    {
        InitGlobItem(ItemNumerical_Type.MBCoin, bindMCoin);
    }

    /// <summary>
    /// Lets go of the icon, so the cell shows nothing until it is filled again.
    /// </summary>
    public void FreeResourcesAll()
    {
        if (m_IconSprite != null)
        {
            m_IconSprite.spriteName = string.Empty;
        }
    }

    private void ShowItemIcon(uint itemID)
    {
        CItemInfo info = ItemDataMgr.GetByID(itemID);
        if (m_IconSprite != null)
        {
            m_IconSprite.spriteName = info != null ? info.m_strIcon : string.Empty;
        }
    }

    private void ShowCount(int count)
    {
        Count = count;
        if (m_CountLabel != null)
        {
            m_CountLabel.text = count.ToString();
        }
    }
}

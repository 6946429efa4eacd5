/*
 * Shows one reward entry from a PushFuncItem reward list in a GlobUI_GoodsItem, as an item, bound
 * coins or money. The data comes in through InitItem and can be cleared with ClearData.
 */
using UnityEngine;
using PrideLor.Client.Network;

public class PushFuncRewardItem : OverlappedItemBase 
{
    [SerializeField]
    private GlobUI_GoodsItem m_GlobItem;

    private RewardItemOrMoney m_RewardInfo;

    public override void DestroyItem()
    {
        
    }

    public override void OnHideItem()
    {
        
    }

    public override void InitItem (object data)
	{
        m_RewardInfo = data as RewardItemOrMoney;
		RefreshItem ();
	}

	/// <summary>
	/// An item reward takes priority, then bound coins, then money; if no field is set or positive,
	/// nothing is shown.
	/// </summary>
	public override void RefreshItem ()
	{
        if (m_RewardInfo != null && m_GlobItem != null)
        {
            if (m_RewardInfo.m_RewardItem != null)
            {
                RewardItemElem _item = m_RewardInfo.m_RewardItem;
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitGlobItem(_item.m_nItemID, _item.m_nCount, _item.m_nMatune);
                }
            }
            else if (m_RewardInfo.m_nBindMCoin > 0)
            {
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitMbindcoin(m_RewardInfo.m_nBindMCoin);
                }
            }
            else if (m_RewardInfo.m_nMoney > 0)
            {
                if (m_GlobItem != null)
                {
                    m_GlobItem.InitMoney(m_RewardInfo.m_nMoney);
                }
            }            
        }
	}

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        
    }

    /// <summary>
    /// Drops the reward reference so the next RefreshItem shows nothing new.
    /// </summary>
    public void ClearData()
    {
        m_RewardInfo = null;
    }
}

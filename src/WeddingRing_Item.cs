using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.WeddingRing;

/// <summary>
/// A ring of the wedding ring window's grid, with its worn mark. A click selects it: the window
/// takes the ring, its action button is armed from the ring's state and the player's items, and the
/// ring's tips open.
/// </summary>
public class WeddingRing_Item : OverlappedItemBase
{
    [SerializeField]
    private GlobUI_GoodsItem m_GoodsItem;

    [SerializeField]
    private GameObject m_EquipMark;

    [SerializeField]
    private ItemTips_ViewCtrl m_TipsPrefab;

    private WeddingRing_Control m_Ctrl;

    private WeddingRingBase m_Ring;

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Ctrl = ctrl as WeddingRing_Control;
    }

    public override void InitItem(object data)
    {
        m_Ring = data as WeddingRingBase;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_Ring != null)
        {
            if (m_GoodsItem != null)
            {
                m_GoodsItem.InitGlobItem(m_Ring.m_RingInfoBase.RingId, 1, 0);
            }
            UIUtils.SetActive(m_EquipMark, IsWorn());
        }
    }

    public override void DestroyItem()
    {
        ClearItemData();
    }

    public void ClearItemData()
    {
        m_Ring = null;
        if (m_GoodsItem != null)
        {
            m_GoodsItem.FreeResourcesAll();
        }
        UIUtils.SetActive(m_EquipMark, false);
    }

    private void OnClick()
    {
        if (m_Ctrl == null || m_Ring == null)
        {
            return;
        }
        WeddingRingInfoBase info = m_Ring.m_RingInfoBase;
        // The ring picked is the only ring chosen, whichever page it is on.
        m_Ctrl.CurSpecailInfo = m_Ring as WeddingSpecialRing;
        m_Ctrl.CurrentNormalInfo = m_Ring as WeddingCommonRing;
        m_Ctrl.CurrentRingID = info.RingId;
        switch (m_Ring.m_State)
        {
            case CommonRingReceiveState.CanReceive:
                m_Ctrl.SetReceiveBtnState(true);
                break;
            case CommonRingReceiveState.HasReceive:
                if (IsWorn())
                {
                    m_Ctrl.SetHasEquipBtn();
                }
                else
                {
                    // A received ring the player no longer has cannot be worn.
                    m_Ctrl.SetEquipBtn(GetItem(info.RingId) != null);
                }
                break;
            case CommonRingReceiveState.CanNotReceive:
                // Levelling up to the ring takes its items; without them they are bought in the mall.
                CEquipItem consume = info.ConsumeItem != null ? GetItem(info.ConsumeItem.ItemId) : null;
                if (consume != null && consume.m_nCount >= info.ConsumeItem.Count)
                {
                    m_Ctrl.SetLevelUpBtn(true);
                }
                else
                {
                    m_Ctrl.SetGoToMallBtn(true);
                }
                break;
            default:
                m_Ctrl.SetReceiveBtnState(false);
                break;
        }
        m_Ctrl.SetPreViewBtnState(WeddingRingMgr.GetActEffInfoByRingId(info.RingId) != null);
        OpenTips(info.RingId);
    }

    private void OpenTips(uint ringId)
    {
        if (m_TipsPrefab == null)
        {
            Debug.LogError("WeddingRing_Item: m_TipsPrefab is missing");
            return;
        }
        if (m_Ctrl.TempTips != null)
        {
            Destroy(m_Ctrl.TempTips.gameObject);
        }
        m_Ctrl.TempTips = Instantiate(m_TipsPrefab);
        m_Ctrl.TempTips.transform.SetParent(m_Ctrl.transform, false);
        m_Ctrl.TempTips.gameObject.SetActive(true);
        m_Ctrl.TempTips.ShowTips(ItemDataMgr.GetByID(ringId));
        m_Ctrl.ShowTipsBlocking(true);
    }

    private bool IsWorn()
    {
        CEquipItem wornRing = CommonLogicData.MainPlayer != null ? CommonLogicData.MainPlayer.RoleItem.GetItemByPos(Item_Column.ItemPlayerColumn_WeddingRing, 0) : null;
        return wornRing != null && wornRing.m_ItemInfo.m_nType == m_Ring.m_RingInfoBase.RingId;
    }

    private static CEquipItem GetItem(uint itemType)
    {
        return CommonLogicData.MainPlayer != null ? CommonLogicData.MainPlayer.RoleItem.GetItemByType(itemType) : null;
    }
}

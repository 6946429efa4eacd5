using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;

/// <summary>
/// An item of an OverlappedGrid: it is given its control, then its data, and redraws on request.
/// </summary>
public abstract class OverlappedItemBase : DragpanelItem
{
    public abstract void InitItem(object data);

    public abstract void RefreshItem();

    /// <summary>
    /// Called when the grid goes, so the item can free what it holds.
    /// </summary>
    public abstract void DestroyItem();

    public abstract void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid);
}

/// <summary>
/// A list shown a page at a time. Each change of page is reported to the page handler.
/// </summary>
public class OverlappedGrid : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private UISimpleGrid m_ItemGrid;
    [SerializeField]
    private Vector3 m_Shifting = Vector3.zero;
    [SerializeField]
    private int m_PageItemCount = 1;

    private OverlappedUnit m_Unit;
    private IList m_DataList;
    private object m_Ctrl;
    private IUpdatePageHandler m_PageHandler;
    private int m_CurPage;

    public OverlappedUnit Unit
    {
        get { return m_Unit; }
    }

    public int CurPage
    {
        get { return m_CurPage; }
    }

    public int TotalPage
    {
        get { return m_DataList == null ? 0 : (m_DataList.Count + m_PageItemCount - 1) / m_PageItemCount; }
    }

    /// <summary>
    /// Shows a new list from its first page.
    /// </summary>
    public void RefreshGrid<T>(List<T> dataList, object ctrl, IUpdatePageHandler pageHandler = null)
    {
        if (m_Unit == null)
        {
            m_Unit = new OverlappedUnit(new OverlappedItemMgr(new DragpanelItemCache<OverlappedItemBase>(m_ItemPrefab, m_ItemGrid, m_Shifting)));
        }
        m_DataList = dataList;
        m_Ctrl = ctrl;
        m_PageHandler = pageHandler;
        ShowPage(0);
    }

    /// <summary>
    /// A page past either end shows the nearest one.
    /// </summary>
    public void ShowPage(int page)
    {
        if (m_Unit == null)
        {
            return;
        }
        m_CurPage = Mathf.Max(0, Mathf.Min(page, TotalPage - 1));
        m_Unit.ShowItems(m_DataList, m_CurPage * m_PageItemCount, m_PageItemCount, m_Ctrl, m_ItemGrid);
        if (m_PageHandler != null)
        {
            m_PageHandler.OnUpdatePage(m_CurPage, TotalPage);
        }
    }

    public void ShowNext()
    {
        if (m_CurPage + 1 < TotalPage)
        {
            ShowPage(m_CurPage + 1);
        }
    }

    public void ShowPre()
    {
        if (m_CurPage > 0)
        {
            ShowPage(m_CurPage - 1);
        }
    }

    /// <summary>
    /// Redraws the items of the page from their data.
    /// </summary>
    public void RefreshState()
    {
        if (m_Unit != null)
        {
            m_Unit.ItemMgr.RefreshItems();
        }
    }

    private void OnDestroy()
    {
        if (m_Unit != null)
        {
            m_Unit.ItemMgr.DestroyItems();
        }
    }
}

/// <summary>
/// The page an OverlappedGrid shows.
/// </summary>
public class OverlappedUnit
{
    public OverlappedUnit(OverlappedItemMgr itemMgr)
    {
        ItemMgr = itemMgr;
    }

    public OverlappedItemMgr ItemMgr { get; private set; }

    public void ShowItems(IList dataList, int firstIndex, int count, object ctrl, UISimpleGrid grid)
    {
        ItemMgr.ItemCache.ResetCache();
        for (int i = firstIndex; dataList != null && i < dataList.Count && i < firstIndex + count; i++)
        {
            OverlappedItemBase item = ItemMgr.ItemCache.OccupyItem();
            if (item != null)
            {
                item.SetOverlappedItemCtrl(ctrl, grid);
                item.InitItem(dataList[i]);
            }
        }
    }
}

/// <summary>
/// The items of an OverlappedUnit, kept in a cache.
/// </summary>
public class OverlappedItemMgr
{
    public OverlappedItemMgr(DragpanelItemCache<OverlappedItemBase> itemCache)
    {
        ItemCache = itemCache;
    }

    public DragpanelItemCache<OverlappedItemBase> ItemCache { get; private set; }

    public void RefreshItems()
    {
        foreach (OverlappedItemBase item in ItemCache.ItemList)
        {
            if (item.gameObject.activeSelf)
            {
                item.RefreshItem();
            }
        }
    }

    public void DestroyItems()
    {
        foreach (OverlappedItemBase item in ItemCache.ItemList)
        {
            item.DestroyItem();
        }
    }
}

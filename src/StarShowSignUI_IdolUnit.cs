/*
 * One page of the idol grid. It finds its idol view among its parents when created, then fills its
 * cells from the view's DataList each time the page is selected. Hiding the page returns its cells
 * to the cache, and a refresh hides the page then selects it again.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.StarShow;
using UnityEngine;

/// <summary>
/// A page of the idol list; its first idol is picked.
/// </summary>
public class StarShowSignUI_IdolUnit : UIOverlappedCell
{
    [SerializeField]
    UISimpleGrid m_SimpleGrid = null;
    [SerializeField]
    int m_nItemCount = 4;
    [SerializeField]
    GameObject m_ItemPrefab = null;

    StarShowSignUI_Idol mIdolView;
    DragpanelItemCache<StarShowSignUI_IdolItem> m_ItemCache;

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mIdolView = NGUITools.FindInParents<StarShowSignUI_Idol>(gameObject);
        m_ItemCache = new DragpanelItemCache<StarShowSignUI_IdolItem>(m_ItemPrefab, m_SimpleGrid);
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
    }

    public override void OnCellSelect(int nCellIndex)
    {
        List<object> idolList = mIdolView.DataList();
        // For example, page 2 with 4 cells per page covers idols 8 to 11, and fewer on the last
        // page.
        int firstIndex = nCellIndex * m_nItemCount;
        for (int i = firstIndex; i < idolList.Count && i < firstIndex + m_nItemCount; i++)
        {
            // i minus firstIndex is the cell's place on the page, so the cell at place 0 is the
            // one that gets checked.
            m_ItemCache.OccupyItem().FillData(mIdolView, i - firstIndex, (StarShowIdolOnlineInfo)idolList[i], transform);
        }
        // The page count is (Count - 1) / m_nItemCount + 1. Nine idols give 8 / 4 + 1 = 3 pages.
        // An empty list gives -1 / 4 = 0 in C#, so 1 page.
        mParentGrid.SyncCell(nCellIndex, (idolList.Count - 1) / m_nItemCount + 1);
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        // The cells must return to the cache before the page is filled again, or the old cells
        // would stay alongside the new ones.
        OnCellHide();
        OnCellSelect(nCellIndex);
    }

    public override void OnCellHide()
    {
        m_ItemCache.ResetCache();
    }
}

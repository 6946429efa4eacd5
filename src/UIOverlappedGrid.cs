using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cell of a UIOverlappedGrid: it fills one page of the list when selected.
/// </summary>
public abstract class UIOverlappedCell : MonoBehaviour
{
    protected UIOverlappedGrid mParentGrid;
    protected int mCellIndex;

    public abstract void OnCellCreate(UIOverlappedGrid parent, int nCellIndex);

    public abstract void OnCellShow(int nCellIndex);

    public abstract void OnCellSelect(int nCellIndex);

    public abstract void OnCellRefresh(int nCellIndex);

    public abstract void OnCellHide();
}

/// <summary>
/// A pager over cells made from a prefab: the page moved to is shown in a cell of the row and
/// selected, which fills it; the cell reports through SyncCell how many pages there are.
/// </summary>
public class UIOverlappedGrid : MonoBehaviour
{
    [SerializeField]
    private GameObject m_CellPrefab = null;
    [SerializeField]
    private float m_CellWidth = 400f;

    private readonly List<UIOverlappedCell> m_CellList = new List<UIOverlappedCell>();
    private int m_nCellCount;
    private int m_nPageCount;
    private int m_nCurPage;

    /// <summary>
    /// Hides the cells, then opens the list on its first page, shown in turn by as many cells as
    /// given.
    /// </summary>
    public void ReinitList(int nCellCount)
    {
        HideCells();
        m_nCellCount = nCellCount;
        m_nPageCount = 1;
        MoveToPage(0);
    }

    /// <summary>
    /// Shows that page in place of the one shown and selects it; a page past either end is not
    /// moved to. The panel's drag calls it.
    /// </summary>
    public void MoveToPage(int nPage)
    {
        if (nPage < 0 || nPage >= m_nPageCount)
        {
            return;
        }
        HideCells();
        int i = nPage % m_nCellCount;
        while (i >= m_CellList.Count)
        {
            GameObject go = Object.Instantiate(m_CellPrefab);
            go.transform.SetParent(transform, false);
            m_CellList.Add(go.GetComponent<UIOverlappedCell>());
            m_CellList[m_CellList.Count - 1].OnCellCreate(this, m_CellList.Count - 1);
        }
        m_CellList[i].transform.localPosition = new Vector3(m_CellWidth * nPage, 0f, 0f);
        m_CellList[i].gameObject.SetActive(true);
        m_CellList[i].OnCellShow(nPage);
        m_CellList[i].OnCellSelect(nPage);
        m_nCurPage = nPage;
    }

    /// <summary>
    /// Redraws the page shown.
    /// </summary>
    public void RefreshData()
    {
        foreach (UIOverlappedCell cell in m_CellList)
        {
            if (cell.gameObject.activeSelf)
            {
                cell.OnCellRefresh(m_nCurPage);
            }
        }
    }

    /// <summary>
    /// A cell has filled its page and gives the page count.
    /// </summary>
    public void SyncCell(int nCellIndex, int nPageCount)
    {
        m_nPageCount = nPageCount;
    }

    private void HideCells()
    {
        foreach (UIOverlappedCell cell in m_CellList)
        {
            if (cell.gameObject.activeSelf)
            {
                cell.OnCellHide();
                cell.gameObject.SetActive(false);
            }
        }
    }
}

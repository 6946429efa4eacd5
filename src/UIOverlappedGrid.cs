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
/// A row of cells made from a prefab, a page each. Each cell shown is selected to fill its page, and
/// reports through SyncCell how many pages, so how many cells, there are.
/// </summary>
public class UIOverlappedGrid : MonoBehaviour
{
    [SerializeField]
    private GameObject m_CellPrefab = null;
    [SerializeField]
    private float m_CellWidth = 400f;

    private readonly List<UIOverlappedCell> m_CellList = new List<UIOverlappedCell>();
    private int m_nCellCount;

    /// <summary>
    /// Hides the cells, then shows them again from the first: as many as given, until a cell reports
    /// the page count.
    /// </summary>
    public void ReinitList(int nCellCount)
    {
        foreach (UIOverlappedCell cell in m_CellList)
        {
            if (cell.gameObject.activeSelf)
            {
                cell.OnCellHide();
                cell.gameObject.SetActive(false);
            }
        }
        m_nCellCount = nCellCount;
        for (int i = 0; i < m_nCellCount; i++)
        {
            if (i == m_CellList.Count)
            {
                GameObject go = (GameObject)Object.Instantiate(m_CellPrefab);
                go.transform.SetParent(transform, false);
                go.transform.localPosition = new Vector3(m_CellWidth * i, 0f, 0f);
                m_CellList.Add(go.GetComponent<UIOverlappedCell>());
                m_CellList[i].OnCellCreate(this, i);
            }
            m_CellList[i].gameObject.SetActive(true);
            m_CellList[i].OnCellShow(i);
            m_CellList[i].OnCellSelect(i);
        }
    }

    /// <summary>
    /// Redraws the pages shown.
    /// </summary>
    public void RefreshData()
    {
        for (int i = 0; i < m_CellList.Count; i++)
        {
            if (m_CellList[i].gameObject.activeSelf)
            {
                m_CellList[i].OnCellRefresh(i);
            }
        }
    }

    /// <summary>
    /// A cell has filled its page and gives the page count.
    /// </summary>
    public void SyncCell(int nCellIndex, int nCellCount)
    {
        m_nCellCount = nCellCount;
    }
}

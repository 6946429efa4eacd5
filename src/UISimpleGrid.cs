using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the items added to it in cells, line by line, each moved by the shift it is added with.
/// </summary>
public class UISimpleGrid : MonoBehaviour
{
    [SerializeField]
    private float m_CellWidth = 100f;
    [SerializeField]
    private float m_CellHeight = 100f;
    [SerializeField]
    private int m_MaxPerLine = 0;

    private List<GameObject> m_Items = new List<GameObject>();

    public void AddItemToGrid(GameObject item, Vector3 shifting)
    {
        m_Items.RemoveAll(go => go == null);
        if (!m_Items.Contains(item))
        {
            m_Items.Add(item);
        }
        int index = m_Items.IndexOf(item);
        int line = m_MaxPerLine > 0 ? index / m_MaxPerLine : 0;
        int column = m_MaxPerLine > 0 ? index % m_MaxPerLine : index;
        item.transform.SetParent(transform, false);
        item.transform.localPosition = new Vector3(m_CellWidth * column, -m_CellHeight * line, 0f) + shifting;
    }
}

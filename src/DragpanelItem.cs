using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item of a scrolled list, kept in a cache and reused.
/// </summary>
public abstract class DragpanelItem : MonoBehaviour
{
    /// <summary>
    /// Called when the cache puts the item away.
    /// </summary>
    public virtual void OnHideItem()
    {
    }
}

/// <summary>
/// An item kept in an ItemCache.
/// </summary>
public abstract class CacheItemBase : DragpanelItem
{
}

/// <summary>
/// The items of a list, made from a prefab into a grid and reused: ResetCache puts them all away,
/// OccupyItem takes the next one, making it when there is none left.
/// </summary>
public class DragpanelItemCache<T> where T : MonoBehaviour
{
    private readonly GameObject m_ItemPrefab;
    private readonly UISimpleGrid m_Grid;
    private readonly Vector3 m_Shifting;
    private readonly List<T> m_ItemList = new List<T>();
    private int m_UsedCount;

    public DragpanelItemCache(GameObject itemPrefab, UISimpleGrid grid) : this(itemPrefab, grid, Vector3.zero)
    {
    }

    public DragpanelItemCache(GameObject itemPrefab, UISimpleGrid grid, Vector3 shifting)
    {
        m_ItemPrefab = itemPrefab;
        m_Grid = grid;
        m_Shifting = shifting;
    }

    public List<T> ItemList
    {
        get { return m_ItemList; }
    }

    public T OccupyItem()
    {
        T item;
        if (m_UsedCount < m_ItemList.Count)
        {
            item = m_ItemList[m_UsedCount];
        }
        else
        {
            GameObject go = Object.Instantiate(m_ItemPrefab);
            AddToParent(go);
            item = go.GetComponent<T>();
            if (item == null)
            {
                Object.Destroy(go);
                return null;
            }
            m_ItemList.Add(item);
        }
        item.gameObject.SetActive(true);
        m_UsedCount++;
        return item;
    }

    public void ResetCache()
    {
        for (int i = 0; i < m_UsedCount; i++)
        {
            DragpanelItem dragItem = m_ItemList[i] as DragpanelItem;
            if (dragItem != null)
            {
                dragItem.OnHideItem();
            }
            m_ItemList[i].gameObject.SetActive(false);
        }
        m_UsedCount = 0;
    }

    protected virtual void AddToParent(GameObject go)
    {
        m_Grid.AddItemToGrid(go, m_Shifting);
    }
}

/// <summary>
/// A DragpanelItemCache whose items go under a parent that lays them out itself.
/// </summary>
public class ItemCache<T> : DragpanelItemCache<T> where T : MonoBehaviour
{
    private readonly Transform m_Parent;

    public ItemCache(GameObject itemPrefab, Transform parent) : base(itemPrefab, null)
    {
        m_Parent = parent;
    }

    protected override void AddToParent(GameObject go)
    {
        go.transform.SetParent(m_Parent, false);
    }
}

/*
 * Represents one page cell of the overlapped fan grid, holding up to m_nItemCount fan rows. On
 * creation it finds the fan view and the list in its parents. OnCellSelect pulls the full fan list
 * from the view, and InitData fills this page's rows from a pooled item cache, then tells the grid
 * the page count. OnCellHide returns all rows to the cache, and the list's IsLoading flag is
 * raised while a page fills.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Network.StarShow;
using PrideLor.Client.Data.Tips;
using UnityEngine;

public class StarShowSignUI_FunsUnit : UIOverlappedCell
{
	[SerializeField]
	UISimpleGrid m_SimpleGrid = null;
	[SerializeField]
	int m_nItemCount = 4; //每个格子的数量
	[SerializeField]
	GameObject m_ItemPrefab = null; 
	[SerializeField]
	Vector3 m_VectShifting = Vector3.zero;

	StarShowSignUI_Funs mStarShowFanView;
	StarShowSignUI_IdolList m_List;

	DragpanelItemCache<StarShowSignUI_FunsItem> m_ItemCache;

	public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
	{
		mParentGrid = parent;
		mCellIndex = 0;
		mStarShowFanView = NGUITools.FindInParents<StarShowSignUI_Funs>(gameObject);
		m_List = NGUITools.FindInParents<StarShowSignUI_IdolList>(gameObject);
	}
	
	public override void OnCellShow(int nCellIndex)
	{
		mCellIndex = nCellIndex;

		if (m_List != null) 
		{
			m_List.IsLoading = false;
		}
	}

	public override void OnCellSelect(int nCellIndex)
	{
		// Selection is only honoured for the page this cell was last shown for; on a mismatch an
		// error is logged and nothing loads.
		if(mCellIndex == nCellIndex) 
		{
			if (m_List != null)
			{
				m_List.IsLoading = true;
			}
			
			InitData(mCellIndex, mStarShowFanView.DataList().Count, mStarShowFanView.DataList());
		} 
		else 
		{
			Debug.LogError("Overlapped cell select error!");
		}
	}
	
	public override void OnCellRefresh(int nCellIndex)
	{
		
	}
	
	public override void OnCellHide()
	{
		mCellIndex = 0;
		HideAllItem();
	}
	
	void InitData(int curPage, int totalCount, List<object> funsList) 
	{		
		// Example: with 4 per page, page 2 and 10 fans, first is 8 and end 11 is clamped to 9,
		// giving two rows ranked 9 and 10. With no fans the row count is not positive and no row
		// is filled.
		int firstIndex = curPage * m_nItemCount;
		int endIndex = firstIndex + m_nItemCount - 1;
		if(endIndex >= totalCount) 
		{
			endIndex = totalCount - 1;
		}
		int itemCount = endIndex - firstIndex + 1;

		if (m_ItemCache == null) 
		{
			m_ItemCache = new DragpanelItemCache<StarShowSignUI_FunsItem>(m_ItemPrefab, m_SimpleGrid, m_VectShifting);
		}

		for (int i = 0; i < itemCount; i++)
		{
			int itemIndex = firstIndex + i;
			StarShowSignUI_FunsItem funsItem = m_ItemCache.OccupyItem();
			if (funsItem != null) {
				funsItem.FillData(mStarShowFanView, i, itemIndex + 1, funsList[itemIndex], transform);
			}
		}
		
		mCellIndex = curPage;
		// With no fans this still yields one page, because -1 / m_nItemCount truncates to 0.
		int maxPage = (totalCount - 1) / m_nItemCount + 1;
		if(mParentGrid != null)
		{
			mParentGrid.SyncCell(curPage, maxPage);
		}

		if (m_List != null) 
		{
			m_List.IsLoading = false;
		}
	}

	void HideAllItem()
	{
		if (m_ItemCache != null)
		{
			m_ItemCache.ResetCache();
		}
	}
}

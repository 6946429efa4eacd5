/*
 * Defines the shared contract for the star show sign-up list views. Each subclass shows itself in
 * InitUIView, loads its rows in FillData, exposes them untyped through DataList for the list
 * cells, and hides itself in HideUIView.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network.StarShow;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.MsgSys.Pack;

/// <summary>
/// 列表按钮View基类
/// </summary>
public abstract class AStarShowBaseUI : MonoBehaviour {
    public virtual EStarShowSignUpViewType ViewType { get { return EStarShowSignUpViewType.None; } }

    public virtual bool IsShowRefreShBtn
    {
        set { }
    }

    public virtual bool IsShowSearchBtn
    {
        get
        {
            return true;
        }
    }

	public abstract AStarShowBaseUI InitUIView(System.Object data);

    /// <summary>
    /// Copies a typed list into a new List&lt;object&gt; so list cells can index rows without
    /// knowing the element type. A null input gives an empty list, not null.
    /// </summary>
    protected List<object> PraseData<T>(List<T> nDataList)
    {
        List<object> aOperateDataList = new List<object>();
        if (null != nDataList)
        {
            for (int i = 0; i < nDataList.Count; i++)
            {
                aOperateDataList.Add(nDataList[i]);
            }
        }
        return aOperateDataList;
    }

    /// <summary>
    /// The base returns null; views that feed a list override it with PraseData.
    /// </summary>
    public virtual List<object> DataList()
    {
        return null;
    }
    public virtual void FillData(object data)
    {       
    }
    public virtual void RefreshData()
    {       
    }

	public abstract void HideUIView();
}

/*
 * Provides the idol list sign-up view. FillData takes the sorted idol list from
 * StarShowSignInfoData, updates the idol-count label and rebuilds the list, whose cells read rows
 * through DataList. During one guide step the list is a single entry built from the main player
 * instead. Row clicks reach ShowPlayer, which passes the idol's clothing and identity to
 * StarShowSignUICtrl, and the buttons ask the controller to close or refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network.StarShow;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.MsgSys.Pack;

public class StarShowSignUI_Idol : AStarShowBaseUI 
{
	[SerializeField]
	UILabel	mIdolLabel = null; //偶像人数
	[SerializeField]
	StarShowSignUI_IdolList m_StarShowIdolList = null; //偶像列表
	[SerializeField]
	StarShowSignUpGuideMgr	mStarShowSignUpGuideMgr = null;//新手引导
    [SerializeField]
    private RefreshBtnCtrl mRefreshBtnCtrl = null;

	/// <summary>
	/// 控制器
	/// </summary>
	StarShowSignUICtrl mStarShowSignUICtrl;
	/// <summary>
	/// 偶像人员数据
	/// </summary>
	List<StarShowIdolOnlineInfo> m_IdolList;

	/// <summary>
	/// 新手引导控制
	/// </summary>
	public StarShowSignUpGuideMgr StarShowSignUpGuideMgr
	{
		get { return mStarShowSignUpGuideMgr; }
	}

    public override EStarShowSignUpViewType ViewType
    {
        get { return EStarShowSignUpViewType.IdolView; }
    }

    public override bool IsShowRefreShBtn
    {
        set
        {
            if (mRefreshBtnCtrl != null)
            {
                mRefreshBtnCtrl.Enable = value;
            }
        }
    }

    public override List<object> DataList()
    {
        return PraseData(m_IdolList);
    }

	public override AStarShowBaseUI InitUIView (object extraData)
	{
		gameObject.SetActive(true);
		mStarShowSignUICtrl = (StarShowSignUICtrl) extraData;

		return this;
	}
	
	public override void HideUIView()
	{
		gameObject.SetActive(false);
		m_IdolList = null;
	}

	public override void FillData(object data)
	{
		m_IdolList = StarShowSignInfoData.GetIdolListSorted();

		//新手引导处理数据
		if (StarShowSignInfoData.CurrentStarShowSignUpGuideSmallStep == EStarShowSignUpGuideStep.DialogThree_8_StarShowCtrl) {
			// During this guide step the list is replaced by one entry made from the main player's
			// gender and current sign-up clothing.
			m_IdolList = new List<StarShowIdolOnlineInfo>();

			StarShowSignInfo signInfo = StarShowSignInfoData.GetSignInfo();
			m_IdolList.Add(StarShowIdolOnlineInfo.Create(PrideLor.Client.Logic.CommonLogicData.MainPlayer.RoleAttr.IsBoy, signInfo.m_ClothList));
		}

		// A null list counts as zero idols.
		int iCount = 0;
		if (m_IdolList != null)
			iCount = m_IdolList.Count;

		UpdateIdolLabel(iCount);
		m_StarShowIdolList.ReinitList(2);
	}

	public override void RefreshData()
	{
		m_StarShowIdolList.RefreshData ();
	}

	public void UpdateGuide()
	{
		mStarShowSignUICtrl.UpdateGuideData();
		// After the guide data updates, the label shows zero idols against the limit regardless of
		// the list.
		UpdateIdolLabel(0);
	}

	void UpdateIdolLabel(int count) {
		mIdolLabel.text = SystemTips.GetTipsContent("StarShowIdolLimit_Txt", new string[]{string.Empty,
            count.ToString(),
			StarShowSignInfoData.GetIdolCount.ToString()});
	}

	//刷新列表
	public void RefreshList() 
	{
        // Fetches the list again from StarShowSignInfoData and rebuilds the view.
        FillData(null);
	}

	//显示人物
	public void ShowPlayer(StarShowIdolOnlineInfo idolOnlineInfo) 
	{
		BriefAttr briefAttr = new BriefAttr();
		briefAttr.m_bIsBoy = idolOnlineInfo.IsBoy;
		briefAttr.m_nRoleID = idolOnlineInfo.m_nRoleId;
		briefAttr.m_strRoleName = idolOnlineInfo.m_strRoleName;
		
		mStarShowSignUICtrl.ShowPlayer(idolOnlineInfo.m_ClothList, briefAttr, idolOnlineInfo.IsOnline);
	} 
	
	//关闭按钮
	void OnClickCloseBtn() {
		// Clearing the list first makes DataList return an empty list while the window closes.
		m_IdolList = null;
		mStarShowSignUICtrl.CloseCurrentWindow();
	}
	
	//刷新偶像信息
	void OnClickRefreshBtn() {
		mStarShowSignUICtrl.ReqRefreshIdolInfo();
	}
}

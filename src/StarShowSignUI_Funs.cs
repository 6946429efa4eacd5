/*
 * Holds the fan list sign-up view and two serializable helpers used by it and by the fan rows.
 * StarShowSignUI_Funs reads fan data from StarShowSignInfoData in FillData, writes the fan-count
 * and gold-medal labels, and rebuilds its list, whose cells read rows back through DataList. Row
 * clicks go to ShowPlayer, which passes the fan's clothing and identity to the controller.
 * RefreshBtnCtrl greys out and disables the refresh button, and RankObject draws a row's rank
 * badge.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network.StarShow;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Network.MsgSys.Pack;
using UnityEngine;

/// <summary>
/// While disabled, the collider stops clicks and the sprite turns gray; either field may be left
/// unassigned.
/// </summary>
[Serializable]
public class RefreshBtnCtrl
{
	public BoxCollider mBoxCollider;
	public UISprite mRefreshSprite;

	public bool Enable 
	{
		set 
		{
			if ( mBoxCollider != null )
			{
				mBoxCollider.enabled = value;
			}
			if ( mRefreshSprite != null )
			{
				mRefreshSprite.color = value ? Color.white : Color.gray;
			}
		}
	}
}


public class StarShowSignUI_Funs : AStarShowBaseUI 
{	
	[SerializeField]
	StarShowSignUI_IdolList mStarShowFunUIList = null;	//粉丝列表
	[SerializeField]
	UILabel mFunLimitLabel = null;	//粉丝上限数量
	[SerializeField]
	UILabel mGlodMasterLabel = null; //金牌数量
    [SerializeField]
    private RefreshBtnCtrl mRefreshBtnCtrl = null;

	/// <summary>
	/// 控制器
	/// </summary>
	StarShowSignUICtrl mStarShowSignUICtrl;
	/// <summary>
    /// 粉丝数据
	/// </summary>
    List<StarShowFunOnlineInfo> mFunsInfoList;

    public override EStarShowSignUpViewType ViewType
    {
        get { return EStarShowSignUpViewType.FunsView; }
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
        return PraseData(mFunsInfoList);
    }

	public override AStarShowBaseUI InitUIView (object extraData)
	{
		gameObject.SetActive(true);
		
		// extraData must be the StarShowSignUICtrl, which ShowPlayer and the button handlers use
		// later.
		mStarShowSignUICtrl = (StarShowSignUICtrl) extraData;
		
		if (mStarShowFunUIList == null) {
			Debug.LogError("mStarShowFunUIList is null");
			return this;
		}

		return this;
	}

    public override void FillData(object data)
    {
        // The list is only replaced when fan info exists; otherwise the previous list stays, and
        // the list is still reinitialised below.
        StarShowFunInfo funInfo = StarShowSignInfoData.GetFunInfo();
        if(funInfo != null)
        {
		    mFunsInfoList = StarShowSignInfoData.GetFunList();        
		    if (mFunLimitLabel != null) {
				// The first format argument is left empty; the ordinary fan count and the maximum
				// fan count fill the next two.
				mFunLimitLabel.text = SystemTips.GetTipsContent("StarShowFunLimit_Txt", new string[]{string.Empty,
																	funInfo.GetOrdinaryFanCount().ToString(),
																	funInfo.m_nFansMaxCount.ToString()});
		    }
		
		    if (mGlodMasterLabel != null) {
				mGlodMasterLabel.text = SystemTips.GetTipsContent("StarShowFunGoldMaster_Txt", new string[]{string.Empty,
																	funInfo.GetGoldMasterCount().ToString()});
		    }
		    else
		    {
				Debug.LogError("mGlodMasterLabel is null");
		    }
        }
        mStarShowFunUIList.ReinitList(2);
    }
	//显示人物
	public void ShowPlayer(StarShowFunOnlineInfo funOnlineInfo) 
	{
		// A BriefAttr is built from the fan row so the controller can show the fan's outfit and
		// name; online state is passed separately.
		BriefAttr briefAttr = new BriefAttr();
		briefAttr.m_bIsBoy = funOnlineInfo.IsBoy;
		briefAttr.m_nRoleID = funOnlineInfo.m_nRoleId;
		briefAttr.m_strRoleName = funOnlineInfo.m_strRoleName;

		mStarShowSignUICtrl.ShowPlayer(funOnlineInfo.m_ClothList, briefAttr, funOnlineInfo.IsOnline);
	} 
	
	//关闭按钮
	void OnClickCloseBtn() {
		mStarShowSignUICtrl.CloseCurrentWindow();
	}

	//刷新粉丝信息
	void OnClickRefreshBtn() {
		mStarShowSignUICtrl.ReqRefreshFanInfo();
	}

	//关闭自身
	public override void HideUIView()
	{
		// After clearing, DataList returns an empty list until the next FillData.
		mFunsInfoList = null;
		gameObject.SetActive(false);
	}
}

[Serializable]
public class RankObject
{
    [SerializeField]
    UISprite mBackgroundSprite;
	[SerializeField]
	UISprite mRankSprite = null;
	[SerializeField]
	UILabel mRankLabel = null;
	[SerializeField]
	GameObject mRankTxtObj = null;
    [SerializeField]
    float mBaseLength = 54f;

	//初始化显示
	public void InitData(uint rank, bool isOnline) 
	{
		// Nothing is drawn unless both the rank sprite and the text object are assigned. Online
		// ranks up to 3 use a scaled sprite named mxxc_ plus the rank, higher ranks use the label,
		// and offline fans show *** instead of a rank.
		if (mRankSprite && mRankTxtObj)
		{
			if (isOnline)
			{
				if (rank <= 3)
				{
					IsRankSpriteVisible = true;
					mRankSprite.spriteName = "mxxc_" + rank;
					Vector3 scale = GlobalFunc.SpriteScale(mRankSprite.atlas, mRankSprite.spriteName);
					mRankSprite.transform.localScale = scale;
				}
				else
				{
					IsRankSpriteVisible = false;
                    int length = rank.ToString().Length;
                    Vector3 scale = mBackgroundSprite.transform.localScale;
                    // Ranks of four or more digits widen the background by half the label font
                    // size. Example: a base of 54 and a font size of 20 give a width of 64 for
                    // rank 1000.
                    if (length > 3)
                    {
                        scale.x = mBaseLength + mRankLabel.font.size / 2f;
                        mBackgroundSprite.transform.localScale = scale;
                    }
                    else
                    {
                        scale.x = mBaseLength;
                        mBackgroundSprite.transform.localScale = scale;
                    }
					mRankLabel.text = rank.ToString();
				}
			}
			else
			{
				IsRankSpriteVisible = false;
				mRankLabel.text = "***";
			}
		}
	}

	/// <summary>
	/// The rank sprite and the text object are always shown one at a time, never together.
	/// </summary>
	bool IsRankSpriteVisible
	{
		set 
		{ 
			mRankSprite.gameObject.SetActive(value);
			mRankTxtObj.SetActive(!value); 
		}
	}
}

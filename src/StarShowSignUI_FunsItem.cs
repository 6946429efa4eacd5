/*
 * Draws one fan row: name, praise and flower counts, gold-medal mark, online state, rank badge and
 * a photo loaded over several frames. The owning cell calls FillData with the row's position in
 * its page and its overall rank. The first row of each page selects itself and shows that fan
 * through the fan view. OnHideItem stops the photo load and drops the row's data when the cell
 * recycles it.
 */
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network.StarShow;
using PrideLor.Client.Data.Tips;
using UnityEngine;

public class StarShowSignUI_FunsItem : DragpanelItem
{
	[SerializeField]
	UIPhoto mPhoto = null; //头像
	[SerializeField]
	UILabel mNameLabel = null; //粉丝名称
	[SerializeField]
	UILabel mPraiseLabel = null; //赞
	[SerializeField]
	UILabel mFlowerLabel = null; //花
	[SerializeField]
	UISprite mGlodMasterSprite = null; //金牌
	[SerializeField]
	RankObject mRankObj = null; //排名
	[SerializeField]
	UICheckboxExtern mCheckBoxExtern = null; //单选按钮
	[SerializeField]
	UILabel mOffLineLabel = null; //离线时间
	[SerializeField]
	Vector3 mPraiseOnlinePos = Vector3.zero; //赞，在线位置
	[SerializeField]
	Vector3 mPraiseOfflinePos = Vector3.zero; //赞，离线位置
	[SerializeField]
	Transform mPraiseTrans = null; //赞trans

	//粉丝界面
	StarShowSignUI_Funs mStarShowFanView;
	//对象信息
	StarShowFunOnlineInfo mFunOnlineInfo;
	//填充数据
	public void FillData(StarShowSignUI_Funs starShowFanView,int index, int rank, object funinfo, Transform parent)
	{
		mStarShowFanView = starShowFanView;
		// funinfo must be a StarShowFunOnlineInfo, or the cast throws.
		mFunOnlineInfo = (StarShowFunOnlineInfo)funinfo;

		mNameLabel.text = mFunOnlineInfo.m_strRoleName;
		mPraiseLabel.text = StarShowSignInfoData.ConvertIntToString(mFunOnlineInfo.m_nPraise);
		mFlowerLabel.text = StarShowSignInfoData.ConvertIntToString(mFunOnlineInfo.m_nFlower);
		mGlodMasterSprite.gameObject.SetActive(mFunOnlineInfo.IsSuper);

		HandleOfflineTips();
		HandleRank(rank);

		// The coroutine is started by name so the stop-by-name call can cancel a load still
		// running for the previous fan of a reused row.
		StopCoroutine ("LoadPhoto");
		StartCoroutine ("LoadPhoto");

		if (mCheckBoxExtern != null) 
		{
			// The parent cell's transform is the radio root, so the checkboxes in one cell act as
			// a single group.
			mCheckBoxExtern.radioButtonRoot = parent;
		}

		ShowDefaultPlayer(index);
	}

	void ShowDefaultPlayer(int index) 
	{
		// index is the position within the page, so the first row of every page is checked and its
		// fan is shown.
		if(index == 0) 
		{
			if(mCheckBoxExtern != null) 
			{
				mCheckBoxExtern.CheckedInstantly = true;
			}

			OnClickItemSelf(true);
		}
	}
	
	public override void OnHideItem() 
	{
		StopCoroutine("LoadPhoto");
		if(mPhoto != null) {
			mPhoto.ReleasePhoto();
		}

		// Clearing the info makes a later click on this row do nothing.
		mFunOnlineInfo = null;
	}

	//状态设置
	void HandleOfflineTips()
	{
		if (mFunOnlineInfo != null)
		{
			if (mFunOnlineInfo.IsOnline)
			{
				mOffLineLabel.gameObject.SetActive(false);
				mPraiseTrans.localPosition = mPraiseOnlinePos;
			}
			else
			{
				// Offline fans move the praise group to its offline position and show the offline
				// time text.
				mOffLineLabel.gameObject.SetActive(true);
				mPraiseTrans.localPosition = mPraiseOfflinePos;
				mOffLineLabel.text = StarShowSignInfoData.GetOffLineStr(mFunOnlineInfo.m_nOfflineTime);
			}
		}
	}

	//排名设置
	void HandleRank(int rank) 
	{
		if (mRankObj != null) {
			mRankObj.InitData((uint)rank, mFunOnlineInfo.IsOnline);
		}
	}

	//加载图片
	IEnumerator LoadPhoto() 
	{ 
		// The loader's enumerator is stepped once per frame until it finishes.
		if (mPhoto != null && mFunOnlineInfo != null) {
			IEnumerator itor =  mPhoto.LoadPhoto(mFunOnlineInfo.m_nRoleId, Sex_Type.None, PhotoType.Small);
			while (itor.MoveNext()) {
				yield return null;
			}
		} 
	}

	//整个界面的点击事件 
	void OnClickItemSelf(bool isCheck) 
	{ 
		if (isCheck && mFunOnlineInfo != null) {
			mStarShowFanView.ShowPlayer(mFunOnlineInfo);
		}
	}
}

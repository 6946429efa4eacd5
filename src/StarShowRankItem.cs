/*
 * Displays one row of a rank reward table: the rank or rank band, plus two reward groups,
 * challenge rewards and fan rewards. InitItem stores the rank id, and RefreshItem looks up that
 * rank's info through StarShowData and fills both slot arrays. DestroyItem frees the resources
 * loaded into each goods slot. The item ignores the grid controller it is given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Data.Tips;

public class StarShowRankItem : OverlappedItemBase
{
	/// <summary>
	/// 排名Sprite
	/// </summary>
	[SerializeField]
	UISprite								m_SprRank;
	/// <summary>
	/// 排名Label
	/// </summary>
	[SerializeField]
	UILabel									m_LblRank;
	/// <summary>
	/// 挑战奖励物品
	/// </summary>
	[SerializeField]
	GlobUI_GoodsItem[]						m_SelectedRewards;
	/// <summary>
	/// 粉丝奖励物品
	/// </summary>
	[SerializeField]
	GlobUI_GoodsItem[]						m_FansRewards;
	/// <summary>
	/// 自身 Index
	/// </summary>
	uint									m_Index;
	public override void InitItem(object data)
	{
		// The data object must be a boxed uint, or the cast throws.
		m_Index = (uint)data;
		RefreshItem ();
	}
	public override void RefreshItem()
	{
		// When no info exists for the id, the row keeps whatever it last showed and only an error
		// is logged.
		IStarShowRankInfo info = StarShowData.GetRankInfoById (m_Index);
		if (info != null) {
			// The start of the band comes from StarShowData and info.Index is its end, matching
			// SetIndex's from and to parameters.
			SetIndex(StarShowData.GetRankIndexFrom(info.Index), info.Index);
			RefreshItemList(m_SelectedRewards, info.SelectedReward);
			RefreshItemList(m_FansRewards, info.FansReward);
		} else {
			Debug.LogError("StarShowRankItem.RefreshItem m_Info can not be null");
		}
	}
	public override void DestroyItem()
	{
		FreeGoodsResources(m_SelectedRewards);
		FreeGoodsResources(m_FansRewards);
	}
	public override void SetOverlappedItemCtrl (object ctrl, UISimpleGrid grid)
	{
		return;
	}
	/// <summary>
	/// 刷新一组物品
	/// </summary>
	/// <param name="items">物品显示集合</param>
	/// <param name="reward">值</param>
	void RefreshItemList(GlobUI_GoodsItem[] items, IRewardBase reward)
	{
		// Slots are filled in a fixed order: each non-null item, then bind money, then money.
		// itemCount advances for every reward even when no slot is left, so overflow is detected
		// at the end. Example: with 3 slots, 2 items and both currencies, itemCount reaches 4, the
		// money reward gets no slot, and an error is logged.
		GlobUI_GoodsItem item = null;
		if (reward != null) {
			IItemBriefInfo itemInfo = null;
			int itemCount = 0;
			// Item
			IList<IItemBriefInfo> rewardItems = reward.RewardItems;
			for (int i = 0; i < rewardItems.Count; i++) {
				itemInfo = rewardItems[i];
				if (itemInfo != null) {
					if (itemCount < items.Length) {
						item = items[itemCount];
						if (item != null) {
							item.gameObject.SetActive(true);
							item.InitGlobItem(itemInfo);
						}
					}
					itemCount++;
				}
			}
			// 绑钻奖励
			if (reward.BindMoney > 0) {
				if (itemCount < items.Length) {
					item = items[itemCount];
					if (item != null) {
						item.gameObject.SetActive(true);
						item.InitGlobItem(ItemNumerical_Type.MBCoin, reward.BindMoney);
					}
				}
				itemCount++;
			}
			// 钻石奖励
			if (reward.Money > 0) {
				if (itemCount < items.Length) {
					item = items[itemCount];
					if (item != null) {
						item.gameObject.SetActive(true);
						item.InitGlobItem(ItemNumerical_Type.Money, reward.Money);
					}
				}
				itemCount++;
			}
			
			// Leftover slots are hidden so rewards from a previously shown rank do not linger.
			if (itemCount < items.Length) {
				for (; itemCount < items.Length; itemCount++) {
					item = items[itemCount];
					if (item != null) {
						item.gameObject.SetActive(false);
					}
				}
			} else if (itemCount > items.Length) {
				Debug.LogError("StarShowRankItem.RefreshItemList itemCount can not be larger than items.Length," +
					"itemCount:" + itemCount + ", items.Length:" + items.Length);
			}
			
		} else {
			// With no reward at all, every slot in the group is hidden.
			if (items != null) {
				for (int i = 0; i < items.Length; i++) {
					item = items[i];
					if (item != null) {
						item.gameObject.SetActive(false);
					}
				}
			}
		}
	}
	/// <summary>
	/// 释放资源
	/// </summary>
	/// <param name="items"></param>
	void FreeGoodsResources(GlobUI_GoodsItem[] items)
	{
		if (items != null) {
			GlobUI_GoodsItem item = null;
			for (int i = 0; i < items.Length; i++) {
				item = items[i];
				if (item != null) {
					item.FreeResourcesAll();
				}
			}
		}
	}
	/// <summary>
	/// 设置数字
	/// </summary>
	/// <param name="formIndex">From排名</param>
	/// <param name="toIndex">To排名</param>
	void SetIndex(uint formIndex, uint toIndex)
	{
		// A single rank prefers a sprite named mxxc_ plus the rank, but only if the sprite's atlas
		// contains it; otherwise the number is shown as text. A band such as 4 to 10 is always
		// shown as text built from the All_From_To tip.
		if (formIndex == toIndex) {
			string sprName = "mxxc_" + toIndex;
			if (m_SprRank == null || m_SprRank.atlas == null || m_SprRank.atlas.GetSprite(sprName) == null) {
				sprName = null;
			}
			if ( string.IsNullOrEmpty(sprName) ) {
				SetIndexLabel(formIndex.ToString());
				SetIndexSprite(null);
			} else {
				SetIndexLabel(null);
				SetIndexSprite(sprName);
			}
		} else {
			SetIndexLabel(SystemTips.GetTipsContent("All_From_To", new string[]{null, formIndex.ToString(), toIndex.ToString()}));
			SetIndexSprite(null);
		}
	}
	/// <summary>
	/// 设置Index数字背景
	/// </summary>
	/// <param name="sprName"></param>
	void SetIndexSprite(string sprName)
	{
		if (m_SprRank != null) {
			// A null or empty name hides the sprite, which is how SetIndex switches between the
			// sprite and the label.
			if (string.IsNullOrEmpty(sprName)) {
				m_SprRank.gameObject.SetActive(false);
			} else {
				m_SprRank.gameObject.SetActive(true);
				m_SprRank.spriteName = sprName;
			}
		}
	}
	/// <summary>
	/// 设置下标
	/// </summary>
	/// <param name="content"></param>
	void SetIndexLabel(string content)
	{
		if (m_LblRank != null) {
			if (string.IsNullOrEmpty(content)) {
				m_LblRank.gameObject.SetActive(false);
			} else {
				m_LblRank.gameObject.SetActive(true);
				m_LblRank.text = content;
			}
		}
	}
}

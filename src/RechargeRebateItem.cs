/*
 * Renders one VIP-range cell of a recharge rebate rule: the lower and upper VIP levels as digit
 * sprites, a rebate text built from a ratio and a quota, a gift button and a gift sprite.
 * InitUIView stores the rule in mRuleInfo. It hides the cell's parts when the rule is null, and
 * otherwise fills them through the helper methods. The gift click handler later reads the same
 * stored rule to pick the male or female item list. OnDisable clears the rule, so the stored-rule
 * checks in the helpers skip their work until InitUIView runs again.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Loader;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Charge;

public class RechargeRebateItem : MonoBehaviour
{
    #region Define

    [SerializeField]
    UISprite[] mVIPNumLeftSprite;//vip等级数字

    [SerializeField]
    UISprite[] mVIPNumRightSprite;//vip等级数字

    [SerializeField]
    UISprite mLineSprite;

    [SerializeField]
    UILabel mRebateMBLabel;//赠送M币
    
    [SerializeField]
    GameObject mGiftBtn;//赠送礼包展示

    [SerializeField]
    UISprite mGiftSprite;//赠送礼包展示

    /// <summary>
    /// Becomes true after the first non-null InitUIView. HandleNumPosition moves transforms
    /// relative to where they are, so running it again would keep shifting them left.
    /// </summary>
    bool mHasInit;

    #endregion

    #region Field

    /// <summary>
    /// Digit slots per side. Both sprite arrays need at least this many entries. A level with more
    /// digits shows only its first two.
    /// </summary>
    int mVIPNumCount = 2;
    float mOffset = 12; //位置偏移值

    /// <summary>
    /// A digit sprite name is this prefix followed by the digit character.
    /// </summary>
    string mVIPNumHead = "czfl_";

    ChargeRuleVipInfoMsg mRuleInfo;
    #endregion

    #region Unity

    void OnDisable()
    {
        mRuleInfo = null;
    }

    #endregion

    #region Function

    //--初始化
    public void InitUIView(ChargeRuleVipInfoMsg chargeRuleVipInfo)
    {
        mRuleInfo = chargeRuleVipInfo;

        if (chargeRuleVipInfo == null)
        {
            SetParentState(true);
        }
        else
        {
            SetParentState(false);
            HandleNumShow(chargeRuleVipInfo.m_nVipLevLower, mVIPNumLeftSprite);
            HandleNumShow(chargeRuleVipInfo.m_nVipLevUpper, mVIPNumRightSprite);

            // The shift depends only on the lower level seen on the first call. Later rules with a
            // different digit count keep that first layout.
            if (!mHasInit)
            {
                HandleNumPosition(chargeRuleVipInfo.m_nVipLevLower);
                mHasInit = true;
            }
            
            // An empty result, when ratio and quota are both zero or less, leaves the label blank.
            mRebateMBLabel.text = ParseRewardString(chargeRuleVipInfo.m_nBMcoinRatio, chargeRuleVipInfo.m_nBMcoinQuota);
            HandleRewardItemShow();
            ShowGiftDetailSprite();
        }
    }


    //--显示Vip等级数字
    void HandleNumShow(ushort level, UISprite[] sprites)
    {
        // For level 5, chars is {'5'}: slot 0 shows prefix+"5" and slot 1 is hidden. For level 12,
        // both slots show, "1" then "2".
        char[] chars = level.ToString().ToCharArray();

        for (int i = 0; i < mVIPNumCount; i++)
        {
            if (chars.Length > i)
            {
                sprites[i].gameObject.SetActive(true);
                sprites[i].spriteName = mVIPNumHead + chars[i];
            }
            else
            {
                sprites[i].gameObject.SetActive(false);
            }
        }
    }

    //--当Vip等级只有1位时，调整位置
    void HandleNumPosition(ushort level)
    {
        Vector3 pos = Vector3.zero;
        char[] chars = level.ToString().ToCharArray();
        // Only a one-digit level, with fewer chars than mVIPNumCount, moves the line and both
        // right-hand digits left by mOffset, which is 12 units.
        if (chars.Length < mVIPNumCount)
        {
            pos = mLineSprite.transform.localPosition;
            pos.x -= mOffset;
            mLineSprite.transform.localPosition = pos;

            for (int i = 0; i < mVIPNumCount; i++)
            {
                pos = mVIPNumRightSprite[i].transform.localPosition;
                pos.x -= mOffset;
                mVIPNumRightSprite[i].transform.localPosition = pos;
            }
        }
    }

    //每日赠送是否展示
    void HandleRewardItemShow()
    {
        // The gift button shows only when a rule is stored and its IsShowReward is set.
        if (mRuleInfo != null && mRuleInfo.IsShowReward)
        {
            mGiftBtn.SetActive(true);
        }
        else
        {
            mGiftBtn.SetActive(false);
        }        
    }

    void ShowGiftDetailSprite()
    {
        // The sprite name is a fixed prefix plus the rule's quality type number. Nothing changes
        // if there is no rule or no gift sprite is assigned.
        if (mRuleInfo != null && mGiftSprite)
        {
            mGiftSprite.spriteName = "libai" + mRuleInfo.m_nQualityType;
        }
    }

    void TryOpenUIReward(List<RewardItemElem> rewardList)
    {
        // Opens the reward window synchronously, typed as a recharge rebate reward and titled by a
        // tip text.
        if (mRuleInfo != null)
        {
            RewardWndParam wndParam = new RewardWndParam();
            wndParam.m_type = RewardWndType.RechargeRebate;
            wndParam.m_str = SystemTips.GetTipsContent("RechargeRebate_RewardTitle_Txt");
            wndParam.SetReward(rewardList);
            UIMgr.ShowUISync(UIFlag.ui_reward, wndParam);
        }
    }
    //赠送M币父级控制
    void SetParentState(bool isHide)
    {
        //赠送M币
        mLineSprite.transform.parent.gameObject.SetActive(!isHide);
        //赠送每日礼包
        mRebateMBLabel.transform.parent.gameObject.SetActive(!isHide);
        //赠送礼包按钮
        mGiftBtn.SetActive(!isHide);
    }

    string ParseRewardString(int ratio, int quota)
    {
        string reward = string.Empty;
        // For ratio 10 and quota 50 the text is "10", the percent-sign tip, then " + 50". For
        // ratio 0 and quota 50 it is "50".
        if (ratio > 0)
        {
            reward += ratio + SystemTips.GetTipsContent("All_PercentSign");
            if (quota > 0)
            {
                reward += " + " + quota;
            }
        }
        else if (quota > 0)
        {
            reward += quota;
        }
        return reward;
    }

    #endregion

    #region Event

    void OnGiftClick()
    {
        // When there is no main player, the click does nothing. Otherwise the player's IsBoy flag
        // chooses between the male and female item lists.
        if (PrideLor.Client.Logic.CommonLogicData.MainPlayer != null)
        {
            if (PrideLor.Client.Logic.CommonLogicData.MainPlayer.RoleAttr.IsBoy)
            {
                TryOpenUIReward(mRuleInfo.m_MaleItemList);
            }
            else
            {
                TryOpenUIReward(mRuleInfo.m_FemaleItemList);
            }
        }
    }

    #endregion
}

/*
 * Builds one recharge rule row: a label with the charge range and a fixed set of
 * RechargeRebateItem slots filled from the rule's VIP info list.
 */
using System.Text;
using UnityEngine;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Charge;

public class RechargeRebateUI_RuleItem : DragpanelItem
{
    #region Defines

    [SerializeField]
    private UILabel m_RechargeRangeDesLabel;

    //--充值奖励数据如下
    [SerializeField]
    RechargeRebateItem[] mRechargeItemList;

    #endregion

    #region Function

    //初始化列表
    public void InitRewardRuleItem(ChargeRuleInfo info)
    {
        //充值金额
        StringBuilder sb = new StringBuilder();
        sb.Append(SystemTips.GetTipsContent("Recharge_RewardTxt"));
        string rangeDes;
        // An upper bound of -1 marks an open-ended range, so only the lower bound and the coin
        // unit go into the "Recharge_RewardRuleRange" tip. Otherwise the text reads like "100-500"
        // followed by the unit.
        if (info.m_nChargeRangeUpper == -1)
        {
            rangeDes = SystemTips.GetTipsContent("Recharge_RewardRuleRange", string.Empty, info.m_nChargeRangeLower.ToString() + SystemTips.GetTipsContent("Goods_Mcoin"));
        }
        else
        {
            rangeDes = info.m_nChargeRangeLower + "-" + info.m_nChargeRangeUpper + SystemTips.GetTipsContent("Goods_Mcoin");
        }
        sb.Append(rangeDes);

        if (m_RechargeRangeDesLabel != null)
        {
            m_RechargeRangeDesLabel.text = sb.ToString();
        }

        //返利奖励列表
        for (int i = 0; i < mRechargeItemList.Length; i++)
        {
            // Slots beyond the VIP info count get null, which hides their parts. VIP infos beyond
            // the slot count are not shown.
            if (i < info.m_ListVipInfo.Count)
            {
                mRechargeItemList[i].InitUIView(info.m_ListVipInfo[i]);
            }
            else
            {
                mRechargeItemList[i].InitUIView(null);
            }
        }
    }

    #endregion
}

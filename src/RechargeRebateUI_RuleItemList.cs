/*
 * Fills a grid with one RechargeRebateUI_RuleItem per non-null ChargeRuleInfo. Items come from a
 * cache created on first use with the prefab, the grid and the shift vector. Every call resets the
 * cache before occupying items, so a null list only resets it.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic.Charge;

public class RechargeRebateUI_RuleItemList : MonoBehaviour
{
    #region Defines

    [SerializeField]
    GameObject m_RuleItemPrefab;

    [SerializeField]
    UISimpleGrid m_SimpleGride;

    DragpanelItemCache<RechargeRebateUI_RuleItem> m_ItemCache;

    [SerializeField]
    Vector3 m_ShiftVec3 = Vector3.zero;

    #endregion

    #region Functions

    //初始化列表
    public void InitRewardRuleList(List<ChargeRuleInfo> list)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<RechargeRebateUI_RuleItem>(m_RuleItemPrefab, m_SimpleGride, m_ShiftVec3);
        }

        m_ItemCache.ResetCache();
        if (list != null)
        {
            int size = list.Count;
            for (int i = 0; i < size; i++)
            {
                ChargeRuleInfo info = list[i];
                // Null entries are logged as errors and take no item, so rows follow only the
                // non-null rules in list order.
                if (info != null)
                {
                    RechargeRebateUI_RuleItem ruleItem = m_ItemCache.OccupyItem();
                    if (ruleItem != null)
                    {
                        ruleItem.InitRewardRuleItem(info);
                    }
                    else
                    {
                        // The warning carries the list index i of the rule that got no item.
                        Debug.LogWarning("Init Reward rule list waring,ReChargeRewardUI_RuleItem can not be null,Index=" + i);
                    }
                }
                else
                {
                    Debug.LogError("Charge reward rule info is null.");
                }
            }
        }
    }

    #endregion
}

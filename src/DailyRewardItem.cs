/*
 * Draws one reward in a quest's reward sub-grid, where each entry is a numerical reward, an item
 * or a medal told apart by type tests. Numerical and item rewards go to the goods view; a medal
 * goes to the medal view when its info is already known, and otherwise a request for that medal is
 * sent and a wait starts on the response.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Medal;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Logic.Loading;
/// <summary>
///  秘书任务奖励Item
/// </summary>
public class DailyRewardItem : OverlappedItemBase 
{
    [SerializeField]
    private GlobUI_GoodsItem m_GlobItem;
    [SerializeField]
    private MedalUI_MedalEquipItem m_MedalItem;
    [SerializeField]
    private GameObject m_IsVip;
    [SerializeField]
    private UITexture m_Icon;

    private CQuestNumerical m_NumericalInfo;
    private CQuestItem m_ItemInfo;
    private QuestMedalItem m_MedalItemInfo;
    /// <summary>
    /// 初始化Item
    /// </summary>
    /// <param name="data"></param>
    public override void InitItem(object data)
    {

        // RefreshItem checks these three in order numerical, item, medal, so only the first
        // non-null one is drawn.
        m_NumericalInfo = data as CQuestNumerical;

        m_ItemInfo = data as CQuestItem;

        m_MedalItemInfo = data as QuestMedalItem;
        RefreshItem();
    }
    #region 刷新物品列表
    public override void RefreshItem()
    {
        if (m_Icon != null)
        {
            // Re-enabled on every refresh because the medal branch turns it off, and the same item
            // may be reused for another reward.
            m_Icon.enabled = true;
        }
        if (m_NumericalInfo != null)
        {
            m_GlobItem.InitClobItem(m_NumericalInfo);
            m_GlobItem.IsVipReward = m_NumericalInfo.m_IsVIP;
        }
        else if (m_ItemInfo != null)
        {
            m_GlobItem.InitGlobItem(m_ItemInfo.ItemID, m_ItemInfo.QuantityRequired, m_ItemInfo.ValidTime);
            m_GlobItem.IsVipReward = m_ItemInfo.m_IsVIP;
        }
        else if (m_MedalItemInfo != null)
        {
            if (m_Icon != null)
            {
                m_Icon.enabled = false;
            }
            MedalInfo info = MedalData.GetMedalInfo(m_MedalItemInfo.m_MedalId);
            // Unknown medal info sends a request for just this ID and waits for the response; the
            // medal view is not filled during this call.
            if (info == null)
            {
                List<int> MedalIDlist = new List<int>();
                MedalIDlist.Add(m_MedalItemInfo.m_MedalId);

                NetworkMgr.SendMsg(new PrideLor.Client.Network.Medal.GameMsg_C2S_GetMedalInfo
                {
                    m_ListIDs = MedalIDlist
                });
                MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetMedalInfoRes);
            }
            else
            {
                m_MedalItem.InitEquipItem(info);
                m_MedalItem.IsVipReward = m_MedalItemInfo.m_IsVIP;
            }
        }
    }

    #endregion

    public override void OnHideItem()
    {
    }

    public override void DestroyItem()
    {
    }
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
    }

    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearData()
    {
        // Called by DailyQuestItem when its quest data is cleared, dropping all three references.
        m_NumericalInfo = null;
        m_ItemInfo = null;
        m_MedalItemInfo = null;
    }

}

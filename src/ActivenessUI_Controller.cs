/*
 * Shows the player's daily and weekly activeness scores, a progress bar sized from the daily
 * score, and the reward entries for both. InitActivenessUI fills the score labels and binds the
 * fixed weekly reward slots to the week reward list. It then creates one daily reward row per
 * entry, sizes the bar background from the last entry and places the bar and score marker. Start
 * registers handlers for two server responses: an activeness data update refreshes the labels, the
 * bar and every daily row, and a reward response refreshes one entry and opens the reward window.
 * The row dictionary and threshold list are filled only by InitRewardsViewList and emptied only by
 * ClearActiveness, so ClearActiveness must run before the list is initialised again, or
 * Dictionary.Add throws on the repeated reward Index.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activeness;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Common;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
public class ActivenessUI_Controller : NetMonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_ActivenessPanel;
    [SerializeField]
    private GameObject m_LsitParents;
    [SerializeField]
    private GameObject m_ListItemObj; 
    [SerializeField]
    private GameObject m_CurScoreObj;
    [SerializeField]
    private UILabel m_CurScoreLabel;
    [SerializeField]
    private ActivenessReward[] m_WeekRewardItems;  //本周活跃度奖励
    [SerializeField]
    private UILabel m_WeekActiveness;     //本周活跃
    [SerializeField]
    private UILabel m_DailyActiveness;    //当日活跃
    [SerializeField]
    private UISprite m_ProgressSprite;
    [SerializeField]
    private UISprite m_ProgressBg;
    [SerializeField]
    private Vector3 m_InitialPos = Vector3.zero;

    /// <summary>
    /// Local-space units per activeness point, shared by the bar length in SetProgress and the row
    /// offsets in InitRewardsViewList, so a row for threshold N sits at the bar length for N
    /// points; for example 30 points gives 120 units.
    /// </summary>
    private float m_EveryLangth = 4.0f;   // 每点活跃度对应的高度

    /// <summary>
    /// Daily reward rows keyed by reward Index, which is also the key the reward response carries
    /// into UpdateReward.
    /// </summary>
    private  Dictionary<ushort, ActivenessReward> m_RewardCtrlsDic = new Dictionary<ushort, ActivenessReward>();

    /// <summary>
    /// Thresholds of the created daily rows, in list order; SetProgress hides the score marker when
    /// today's score equals one of them.
    /// </summary>
    private List<uint> m_MinActivenessList = new List<uint>();

    public ushort CurrentSelectedRewardIndex { get; set; }

    public void Awake()
    {
        CurrentSelectedRewardIndex = 0;
    }
	// Use this for initialization
    void Start()
    {
        // Handlers are live from Start; if an update arrives before InitActivenessUI, the row
        // dictionary is empty and only the labels and bar change.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetActivenessDataRes, UpdateActivenessData);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetActivenessRewardRes, GetRewardRes);
    } 
    public void InitActivenessUI()
    {
        // The current-score label shows the daily value, the same number as the daily label.
        UpdateActivenessValue();

        #region 本周活跃度奖励
        InitWeekRewardViewList();
        #endregion

        #region 每日活跃度奖励
        InitRewardsViewList();
        #endregion

    }

    /// <summary>
    /// 更新3个活跃度值
    /// </summary>
    private void UpdateActivenessValue()
    {
        //每日活跃
        if (m_DailyActiveness != null)
        {
            m_DailyActiveness.text = ActivenessData.DayActiveness.ToString();
        }
        //本周活跃
        if (m_WeekActiveness != null)
        {
            m_WeekActiveness.text = ActivenessData.WeekActiveness.ToString();
        }
        //当前活跃值
        if (m_CurScoreLabel != null)
        {
            m_CurScoreLabel.text = ActivenessData.DayActiveness.ToString();
        }
    }

    /// <summary>
    /// 更新活跃度条
    /// </summary>
    private void SetProgress()
    { 
        if (m_ProgressSprite != null && m_CurScoreObj != null)
        {
            int dayActiveness = ActivenessData.DayActiveness;
            float length = 0.0f;
            // A score of zero uses a length of 1 rather than 0, so a minimal bar still shows.
            if (dayActiveness == 0)
            {
                length = 1;
            }
            else
            {
                // For example a score of 25 gives 25 * 4 = 100 units.
                length = dayActiveness * m_EveryLangth;
            }

            // Caps the bar at the background width, which InitRewardsViewList sets from the last
            // threshold plus 20 points; with a last threshold of 100 the cap is 480, so a score of
            // 150 draws 480.
            if (length > m_ProgressBg.transform.localScale.x)
            {
                length = m_ProgressBg.transform.localScale.x;
            }
            Vector3 scale = m_ProgressSprite.transform.localScale;
            m_ProgressSprite.transform.localScale = new Vector3(length, scale.y, scale.z);


            // The marker follows the bar tip, measured from m_InitialPos.x.
            float x = m_InitialPos.x + length;
            m_CurScoreObj.transform.localPosition = new Vector3(x, m_CurScoreObj.transform.localPosition.y, m_CurScoreObj.transform.localPosition.z);

            // When the score lands exactly on a row's threshold, the marker is hidden there.
            if (m_MinActivenessList.Contains((uint)ActivenessData.DayActiveness))
            {
                m_CurScoreObj.SetActive(false);
            }
            else
            {
                m_CurScoreObj.SetActive(true);
            }  
        }
    }

    /// <summary>
    /// 初始化滑动列表
    /// </summary>
    private void InitRewardsViewList()
    {
        if (m_ListItemObj != null && m_LsitParents != null)
        {
            List<ActivenessRewardInfo> reawrdList = ActivenessData.GetActivenessRewardsList();
            int dataCount = reawrdList.Count;
            for (int i = 0; i < dataCount; ++i)
            {
                ActivenessRewardInfo reward = reawrdList[i];
                if (reward != null)
                {
                    // The threshold is recorded before instantiation, so it stays in the list even
                    // if the row is later destroyed for lacking its component.
                    m_MinActivenessList.Add(reward.MinActiveness);
                    GameObject itemObj = Instantiate(m_ListItemObj);
                    if (itemObj != null)
                    {
                        itemObj.name = "RewardItem" + (i + 1);
                        itemObj.transform.parent = m_LsitParents.transform;
                        itemObj.SetActive(true);
                        // Rows stack downward: a threshold of 50 puts the row at y = -200.
                        itemObj.transform.localPosition = new Vector3(0, -(m_EveryLangth * reward.MinActiveness), 0);
                        itemObj.transform.localScale = m_ListItemObj.transform.localScale;
                        ActivenessReward itemCtrl = itemObj.GetComponent<ActivenessReward>();
                        if (itemCtrl != null)
                        {
                            itemCtrl.RewardInfo = reward;
                            itemCtrl.ActivenessViewCtrl = this;
                            itemCtrl.UpdateView();
                            GlobalFunc.SetFont(itemCtrl.gameObject);

                            // Dictionary.Add throws if two entries share an Index or the list is
                            // built twice without ClearActiveness.
                            m_RewardCtrlsDic.Add(reward.Index, itemCtrl);
                        }
                        else
                        {
                            // A clone without an ActivenessReward component is discarded and not
                            // registered.
                            GameObject.Destroy(itemObj);
                        }
                    }

                    // Only the last entry sizes the background, so the list order decides the
                    // bar's maximum, with 20 points of headroom past that threshold.
                    if (i == dataCount - 1)
                    {
                        Vector3 scale = m_ProgressBg.transform.localScale;
                        m_ProgressBg.transform.localScale = new Vector3(m_EveryLangth * (reward.MinActiveness + 20), scale.y, scale.z);
                    }

                }
            }

            // Runs after the background is sized, because SetProgress clamps against its width.
            SetProgress();
        }
        else
        {
            Debug.LogError("ActivenessUI InitRewardsViewList Null Error !");
        }
    }

    /// <summary>
    /// 初始化本周活跃度奖励需求列表
    /// </summary>
    private void InitWeekRewardViewList()
    { 
        List<ActivenessRewardInfo> weekRewardList = ActivenessData.GetWeekRewardList();
        if (weekRewardList != null)
        {
            for (int i = 0; i < m_WeekRewardItems.Length; i++)
            {
                // Slot i takes list entry i, so the week list needs at least as many entries as
                // there are slots or the indexer throws.
                m_WeekRewardItems[i].RewardInfo = weekRewardList[i];
                m_WeekRewardItems[i].ActivenessViewCtrl = this;
                m_WeekRewardItems[i].UpdateView();
            }
        }
    }

    public void ClearActiveness()
    { 
        // Works on a copied key array, so any change to the dictionary during DestroySelf cannot
        // break the loop.
        ushort[] idArray = new List<ushort>(m_RewardCtrlsDic.Keys).ToArray();
        for (int i = idArray.Length - 1; i >= 0; i--)
        {
            m_RewardCtrlsDic[idArray[i]].DestroySelf();
        }
        // Emptying both collections lets InitRewardsViewList rebuild rows without duplicate keys
        // or stale thresholds.
        m_RewardCtrlsDic.Clear();
        m_MinActivenessList.Clear();
   }

    private void UpdateActivenessData(GameMsgBase msgBase)
    {
        //活跃度变更
        UpdateActivenessValue();
        SetProgress();

        // Each daily row redraws from its own RewardInfo after the new data arrives.
        foreach (ushort key in m_RewardCtrlsDic.Keys)
        {
            ActivenessReward itemCtrl = m_RewardCtrlsDic[key];
            itemCtrl.UpdateView();
        }
    }

    private void GetRewardRes(GameMsgBase msgBase)
    {
        //活动奖励条件返回
        GameMsg_S2C_GetActivenessRewardRes resPonse = msgBase as GameMsg_S2C_GetActivenessRewardRes;
        // Anything but an empty Error string is ignored, with no refresh and no window.
        if (resPonse != null && string.IsNullOrEmpty(resPonse.Error))
        {
            ActivenessRewardInfo info = null;

            // Weekly rewards are addressed by array position, daily ones by dictionary key, though
            // both come as the response Index.
            if (resPonse.IsWeekReward)
            {
                UpdateWeekReward(resPonse.Index);
                info = ActivenessData.GetWeekRewardByIndex(resPonse.Index);
               
            }
            else
            {
                UpdateReward(resPonse.Index);
                info = ActivenessData.GetRewardByIndex(resPonse.Index);
             
            }
            if (info != null)
            {
                RewardWndParam clientParam = new RewardWndParam();
                clientParam.m_type = RewardWndType.ActivenessReceiveReward;
                clientParam.m_str = SystemTips.GetTipsContent("Activeness_RewardDetail_Title");
                clientParam.SetReward(info.RewardElemList);
                clientParam.AddMoney(Money_Type.GoldCoin, info.Money);
                clientParam.AddMoney(Money_Type.MBbind, info.BindMCoin);
                clientParam.m_ReservedData = info.MinActiveness.ToString();        //活动奖励界面的确定按钮需要知道活跃度大小以清除已领奖励
                UIMgr.ShowUISync(UIFlag.ui_reward, clientParam);
            }
        }
    }

    /// <summary>
    /// 每日活跃度奖励
    /// </summary>
    /// <param name="index"></param>
    private void UpdateReward(ushort index)
    {
        // An Index with no created row is logged, and the reward window still opens if the data
        // lookup finds the entry.
        if (m_RewardCtrlsDic.ContainsKey(index))
        {
            ActivenessReward itemCtrl = m_RewardCtrlsDic[index];
            itemCtrl.UpdateView();
        }
        else
        {
            Debug.LogError("Update Reward Error : invalid index !");
        }
    }
    /// <summary>
    /// 本周活跃度奖励
    /// </summary>
    /// <param name="index"></param>
    private void UpdateWeekReward(ushort index)
    {
        // Index is an array position here, so it must be below the slot count.
        if (index < m_WeekRewardItems.Length)
        {
            ActivenessReward itemCtrl = m_WeekRewardItems[index];
            itemCtrl.UpdateView();
        }
        else
        {
            Debug.LogError("Update Reward Error : invalid index !");
        }
    }
}

using UnityEngine;
using PrideLor.Client.Logic.Activeness;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;

/// <summary>
/// One activeness reward tier: its threshold, whether it can be claimed or was claimed, and its
/// claim button.
/// </summary>
public class ActivenessReward : MonoBehaviour
{
    [SerializeField]
    private bool m_IsWeekReward;
    [SerializeField]
    private UILabel m_MinActivenessLabel;
    [SerializeField]
    private GameObject m_CanGetMark;
    [SerializeField]
    private GameObject m_HasGotMark;

    public ActivenessRewardInfo RewardInfo { get; set; }

    public ActivenessUI_Controller ActivenessViewCtrl { get; set; }

    /// <summary>
    /// The tier can be claimed once the day's (weekly: the week's) score reaches its threshold.
    /// </summary>
    private bool CanGet
    {
        get
        {
            int score = m_IsWeekReward ? ActivenessData.WeekActiveness : ActivenessData.DayActiveness;
            return !RewardInfo.HasReceived && score >= RewardInfo.MinActiveness;
        }
    }

    public void UpdateView()
    {
        if (m_MinActivenessLabel != null)
        {
            m_MinActivenessLabel.text = RewardInfo.MinActiveness.ToString();
        }
        if (m_CanGetMark != null)
        {
            m_CanGetMark.SetActive(CanGet);
        }
        if (m_HasGotMark != null)
        {
            m_HasGotMark.SetActive(RewardInfo.HasReceived);
        }
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    private void OnClickGetReward()
    {
        if (RewardInfo != null && CanGet)
        {
            ActivenessViewCtrl.CurrentSelectedRewardIndex = RewardInfo.Index;
            NetworkMgr.SendMsg(new GameMsg_C2S_GetActivenessReward { m_Index = RewardInfo.Index, m_IsWeekReward = m_IsWeekReward });
        }
    }
}

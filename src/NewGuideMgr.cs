using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Guide;

/// <summary>
/// The guide pieces of a window (arrows and dialogs), one per sub-step of the assistant step and of
/// the final step; it shows the one the player is at and reports the sub-steps finished.
/// </summary>
public class NewGuideMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_MiShuGuides = new GameObject[0];
    [SerializeField]
    private GameObject[] m_EndGuides = new GameObject[0];

    public void ShowCurNewGuide()
    {
        ShowGuides(m_MiShuGuides, NewGuideStep.Mishu);
        ShowGuides(m_EndGuides, NewGuideStep.TheGuideEnds);
    }

    /// <summary>
    /// Only the sub-step the player is at can be finished; the next one follows.
    /// </summary>
    public void FinishiGuide(NewGuideStep guideStep, byte subStep)
    {
        if (guideStep == NewGuideData.m_NewGuideStep && subStep == NewGuideData.m_GuideSubStep)
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_FinishGuideStep { m_GuideStep = (byte)guideStep, m_SubStep = subStep });
            NewGuideData.m_GuideSubStep++;
        }
    }

    public void AddHideGuideDialogListener()
    {
        Messenger.AddListener("NewGuide_HideGuideDialog", OnHideGuideDialog);
    }

    public void RemoveHideGuideDialogListener()
    {
        Messenger.RemoveListener("NewGuide_HideGuideDialog", OnHideGuideDialog);
    }

    /// <summary>
    /// A guide dialog closed: its sub-step is done.
    /// </summary>
    private void OnHideGuideDialog()
    {
        FinishiGuide(NewGuideData.m_NewGuideStep, NewGuideData.m_GuideSubStep);
        ShowCurNewGuide();
    }

    private void ShowGuides(GameObject[] guides, NewGuideStep guideStep)
    {
        for (int i = 0; i < guides.Length; i++)
        {
            UIUtils.SetActive(guides[i], !NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == guideStep && NewGuideData.m_GuideSubStep == i);
        }
    }
}

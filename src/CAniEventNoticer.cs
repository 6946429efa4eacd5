using PrideLor.Client.Loader;
using UnityEngine;

/// <summary>
/// Passes the events of the player's animation clips on to the object bound to it; it sits beside
/// the Animation, where the engine sends clip events.
/// </summary>
public class CAniEventNoticer : MonoBehaviour
{
    private GameObject m_Target;

    public bool Bind(Animation ani, GameObject target)
    {
        m_Target = target;
        return ani != null && target != null;
    }

    /// <summary>
    /// Adds the event to the clip; when it fires, its function is sent to the bound object.
    /// </summary>
    public void AddAniEvent(string clipName, AnimationEvent e)
    {
        AnimationClip clip = AnimationLoader.GetAnimationClip(clipName);
        if (clip != null)
        {
            AnimationEvent notice = new AnimationEvent();
            notice.time = e.time;
            notice.functionName = "OnAniEvent";
            notice.stringParameter = e.functionName;
            clip.AddEvent(notice);
        }
    }

    void OnAniEvent(AnimationEvent e)
    {
        if (m_Target != null)
        {
            m_Target.SendMessage(e.stringParameter, SendMessageOptions.DontRequireReceiver);
        }
    }
}

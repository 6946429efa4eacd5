using PrideLor.Client.Loader;
using UnityEngine;

/// <summary>
/// Passes the events of the player's animation clips on to the object bound to it; it sits beside
/// the Animation, where the engine sends clip events.
/// </summary>
public class CAniEventNoticer : MonoBehaviour
{
    private GameObject m_Target;
    private string m_FunctionName;

    public bool Bind(Animation ani, GameObject target)
    {
        m_Target = target;
        return ani != null && target != null;
    }

    /// <summary>
    /// Adds the event to the clip, once: the loader's clip is shared by every player, so its events
    /// fire on each, and this noticer passes on only its own function to the bound object.
    /// </summary>
    public void AddAniEvent(string clipName, AnimationEvent e)
    {
        m_FunctionName = e.functionName;
        AnimationClip clip = AnimationLoader.GetAnimationClip(clipName);
        if (clip != null && !System.Array.Exists(clip.events, n => n.stringParameter == e.functionName))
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
        if (m_Target != null && e.stringParameter == m_FunctionName)
        {
            m_Target.SendMessage(e.stringParameter, SendMessageOptions.DontRequireReceiver);
        }
    }
}

/*
 * Per-player curtain component. Init stores the curtain manager and applies its collider flag,
 * SetLookAtTarget forwards a target to the look-at helper, and OnAniLoopEnd, fired by an animation
 * event, reports loop completion back to the manager.
 */
using UnityEngine;

public class PlayerCurtainCtrl : IPlayerCurtainCtrl
{
    [SerializeField] private XQLookAtForward m_XQLookAtForward;
    [SerializeField] private BoxCollider m_Collider;

    private PlayerCurtainMgrBase mCurtainMgr;

    public override void Init(PlayerCurtainMgrBase mgr)
    {
        mCurtainMgr = mgr;
        if (mgr != null)
        {
            EnableCollider(mgr.EnableCollider);
        }
    }

    public override void SetLookAtTarget(Transform target)
    {
        if (m_XQLookAtForward != null)
        {
            m_XQLookAtForward.LookTarget = target;
        }
    }

    /// <summary>
    /// Called by name from an animation event. It does nothing if Init has not run or was given a
    /// null manager.
    /// </summary>
    void OnAniLoopEnd(AnimationEvent e)
    {
        if (mCurtainMgr != null)
            mCurtainMgr.OnAniEnd();
    }

    void EnableCollider(bool enable)
    {
        if (m_Collider != null)
        {
            m_Collider.enabled = enable;
        }
    }
}

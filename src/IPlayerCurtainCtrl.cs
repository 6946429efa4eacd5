using UnityEngine;

/// <summary>
/// A curtain prop as its manager sees it: set up by the manager, turned to face a target.
/// </summary>
public abstract class IPlayerCurtainCtrl : MonoBehaviour
{
    public abstract void Init(PlayerCurtainMgrBase mgr);

    public abstract void SetLookAtTarget(Transform target);
}

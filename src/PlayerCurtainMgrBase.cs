using UnityEngine;

/// <summary>
/// Sets up a curtain prop (its collider on or off, the target it faces) and takes it down when
/// its animation loop ends.
/// </summary>
public class PlayerCurtainMgrBase : MonoBehaviour
{
    [SerializeField] private IPlayerCurtainCtrl m_Curtain;
    [SerializeField] private Transform m_LookTarget;
    [SerializeField] private bool m_EnableCollider;

    public bool EnableCollider
    {
        get { return m_EnableCollider; }
    }

    void Start()
    {
        if (m_Curtain == null)
        {
            Debug.LogError("PlayerCurtainMgrBase failed. m_Curtain can not be null.");
            return;
        }
        m_Curtain.Init(this);
        m_Curtain.SetLookAtTarget(m_LookTarget);
    }

    public void OnAniEnd()
    {
        m_Curtain.gameObject.SetActive(false);
    }
}

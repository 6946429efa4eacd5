using UnityEngine;

/// <summary>
/// A script that follows messages from the server. Its subclasses register their processors with
/// NetObserver and extend these activation steps.
/// </summary>
public abstract class NetMonoBehaviour : MonoBehaviour
{
    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}

using UnityEngine;

/// <summary>
/// Turns its object to face LookTarget each frame.
/// </summary>
public class XQLookAtForward : MonoBehaviour
{
    public Transform LookTarget { get; set; }

    void Update()
    {
        if (LookTarget != null)
        {
            transform.LookAt(LookTarget);
        }
    }
}

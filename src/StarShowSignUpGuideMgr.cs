using UnityEngine;

/// <summary>
/// The sign-up guide shown over the idol view.
/// </summary>
public class StarShowSignUpGuideMgr : MonoBehaviour
{
}

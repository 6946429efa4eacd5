using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The moving script on a player's body: the scene whose moves the player follows.
/// </summary>
public class SceneMoveCtrl : MonoBehaviour
{
    public SceneMove m_SceneMove;
}

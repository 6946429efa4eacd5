using UnityEngine;

/// <summary>
/// The global coroutine host: a routine started on it goes on whichever window is hidden.
/// </summary>
public class MainCoroutine : MonoBehaviour
{
    private static MainCoroutine m_Instance;

    public static MainCoroutine mainCoroutine
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GameObject("MainCoroutine").AddComponent<MainCoroutine>();
            }
            return m_Instance;
        }
    }
}

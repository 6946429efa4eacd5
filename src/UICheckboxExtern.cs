using UnityEngine;

/// <summary>
/// A check box. Checked in a radio group (the children of its radio root), it unchecks the others.
/// </summary>
public class UICheckboxExtern : MonoBehaviour
{
    public Transform radioButtonRoot;

    [SerializeField]
    private GameObject m_CheckMark;

    public bool isChecked { get; private set; }

    /// <summary>
    /// Checks or unchecks the box at once, without telling anyone.
    /// </summary>
    public bool CheckedInstantly
    {
        set
        {
            isChecked = value;
            if (m_CheckMark != null)
            {
                m_CheckMark.SetActive(value);
            }
            if (value && radioButtonRoot != null)
            {
                foreach (UICheckboxExtern other in radioButtonRoot.GetComponentsInChildren<UICheckboxExtern>(true))
                {
                    if (other != this && other.isChecked)
                    {
                        other.CheckedInstantly = false;
                    }
                }
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// The help popup: a title and a text.
/// </summary>
public class Glob_HelpCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TitleLabel;
    [SerializeField]
    private UILabel m_ContentLabel;

    public void SetHelp(string title, string content)
    {
        m_TitleLabel.text = title;
        m_ContentLabel.text = content;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
}

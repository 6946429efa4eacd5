/*
 * A single option row in a pop-up list. RefreshUI draws the localized name, the selected
 * background and the separator from its properties.
 */
using System;
using UnityEngine;

using PrideLor.Client.Data.Tips;

public class PopListItem : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_ItemLabel;
    [SerializeField]
    private UISprite m_selectedBg;
    [SerializeField]
    private UISprite m_seprator;

    public int Index{get; set;}
    public string ItemName { get; set; }
    public bool IsCur { get; set; }
    public bool showSeprator { get; set; }
    public Action<int> OnSelect { get; set; }

	public void RefreshUI () 
    {
        // ItemName is a tips key that SystemTips turns into display text, not text shown directly.
        m_ItemLabel.text = SystemTips.GetTipsContent(ItemName);
        m_selectedBg.gameObject.SetActive(IsCur);
        m_seprator.gameObject.SetActive(showSeprator);
	}

    void OnClickOption(GameObject obj)
    {
        // Passes Index to OnSelect when a callback is set; otherwise nothing happens.
        if (OnSelect != null)
        {
            OnSelect(Index);
        }
    }
}

/*
 * A list cell for one idol that shows the idol's role name. When its checkbox is checked, the
 * parent idol view shows that idol's player.
 */
using PrideLor.Client.Network.StarShow;
using UnityEngine;

/// <summary>
/// An idol of the idol list: its name; picking it shows its player.
/// </summary>
public class StarShowSignUI_IdolItem : DragpanelItem
{
    [SerializeField]
    UILabel mNameLabel = null;
    [SerializeField]
    UICheckboxExtern mCheckBoxExtern = null;

    StarShowSignUI_Idol mIdolView;
    StarShowIdolOnlineInfo mIdolInfo;

    public void FillData(StarShowSignUI_Idol idolView, int index, StarShowIdolOnlineInfo idolInfo, Transform parent)
    {
        mIdolView = idolView;
        mIdolInfo = idolInfo;
        mNameLabel.text = idolInfo.m_strRoleName;
        // The checkbox's radioButtonRoot is set to the page transform passed in.
        mCheckBoxExtern.radioButtonRoot = parent;
        // Only the page's first item is checked, and its idol is shown at once, so filling a page
        // always picks its first idol.
        if (index == 0)
        {
            mCheckBoxExtern.CheckedInstantly = true;
            OnClickItemSelf(true);
        }
    }

    public override void OnHideItem()
    {
        // The cleared info makes a later check on this recycled cell show nothing.
        mIdolInfo = null;
    }

    void OnClickItemSelf(bool isCheck)
    {
        // Unchecking, or checking a cell that has no data, does nothing.
        if (isCheck && mIdolInfo != null)
        {
            mIdolView.ShowPlayer(mIdolInfo);
        }
    }
}

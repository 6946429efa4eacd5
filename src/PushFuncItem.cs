/*
 * Shows one pushed-function entry in the MiShu UI: its icon, title, description, recommended
 * marker, jump button and a paged grid of completion rewards. InitItem takes a PushFunctionInfo,
 * flattens its reward into a list of money, bound money and item entries, and calls RefreshItem.
 * An icon can be an atlas sprite or a texture. A texture is loaded asynchronously, a loading
 * indicator shows until LoadIconFinish runs, and the loaded name is kept so that RealseTexture can
 * free it on the next refresh or when the item is destroyed. The jump button either closes the
 * MiShu UI or goes through GoToTargetControl.
 */
using UnityEngine;
using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.MiShu;
using PrideLor.Client.Logic.MiShu;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Loader;
using PrideLor.Client.Common;

public class PushFuncItem : OverlappedItemBase
{
    [SerializeField]
    private UITexture m_FuncIconTex;
    [SerializeField]
    private Texture m_DefaultTexture;
    [SerializeField]
    private GameObject m_LoadingTexture;
    [SerializeField]
    private UISprite m_FuncIconSprite;
    [SerializeField]
    private UILabel m_TitleLbl;
    [SerializeField]
    private UILabel m_Describe;
    [SerializeField]
    private GoToTargetControl m_GoToControl;
    [SerializeField]
    private GlobUI_GoodsItem[] m_RewardItems;
    [SerializeField]
    private GameObject m_Recommend;
    [SerializeField]
    private OverlappedGrid m_RewardOverlapped;
    [SerializeField]
    private UIImageButton m_JumpBtn;
    [SerializeField]
    private GameObject m_RewardTitle;

    /// <summary>
    /// Controller received through SetOverlappedItemCtrl; it is null if the object passed in is not
    /// a MiShuUI_Control.
    /// </summary>
    private MiShuUI_Control m_MiShuCtrl;
    private PushFunctionInfo m_PushFuncInfo;
    private List<RewardItemOrMoney> m_RewardItemList;
    /// <summary>
    /// Name of the texture requested last; while it is non-empty, RealseTexture has a texture and
    /// callback to release.
    /// </summary>
    private string m_CurTextureName;

    /// <summary>
    /// The grid argument is not used here.
    /// </summary>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_MiShuCtrl = ctrl as MiShuUI_Control;
    }

	public override void RefreshItem ()
	{
        if (m_PushFuncInfo != null)
        {
            // Frees the previous texture and hides the loading indicator first, so a reused item
            // does not keep an old icon or a pending load.
            RealseTexture();
            EnableLoadingTexture(false);
            //show icon
            if (m_PushFuncInfo.m_IconType == (byte)PushFuncIconType.EnumPushFuncIconSprite)
            {
                m_FuncIconSprite.gameObject.SetActive(true);
                m_FuncIconTex.gameObject.SetActive(false);
                m_FuncIconSprite.spriteName = m_PushFuncInfo.m_strIconName;
                Vector3 newScale = GlobalFunc.SpriteScale(m_FuncIconSprite.atlas, m_FuncIconSprite.spriteName);
                m_FuncIconSprite.transform.localScale = newScale;
            }
            else if (m_PushFuncInfo.m_IconType == (byte)PushFuncIconType.EnumPushFuncIconTex)
            {
                // Both icon objects stay hidden until LoadIconFinish shows the texture.
                m_FuncIconSprite.gameObject.SetActive(false);
                m_FuncIconTex.gameObject.SetActive(false);
                m_CurTextureName = m_PushFuncInfo.m_strIconName;
                if (string.IsNullOrEmpty(m_CurTextureName))
                {
                    // An empty name gets the default texture and starts no load, so
                    // m_CurTextureName stays empty and there is nothing to release later.
                    SetSmallTexture(m_DefaultTexture);
                    Debug.LogError("PushFuncItem.RefreshItem m_CurTextureName can not be null or empty");
                }
                else
                {
                    EnableLoadingTexture(true);
                    IconLoader.LoadTextureAsync(m_CurTextureName, LoadIconFinish);
                }
            }

            if (m_TitleLbl != null)
            {
                m_TitleLbl.text = m_PushFuncInfo.m_strName;
            }
            if (m_Describe != null)
            {
                m_Describe.text = m_PushFuncInfo.m_strSynopsis;
            }
            if (m_Recommend != null)
            {
                m_Recommend.SetActive(m_PushFuncInfo.m_IsRecommend);
                
            }
            if (m_JumpBtn != null)
            {
                // NoJump hides the button; any other jump type shows it and enables it only when
                // QuestData.CanJump is true.
                if (m_PushFuncInfo.m_JumpType == (byte)JumpType.NoJump)
                {
                    m_JumpBtn.gameObject.SetActive(false);
                }
                else
                {
                    if (!QuestData.CanJump)
                    {
                        m_JumpBtn.gameObject.SetActive(true);
                        m_JumpBtn.isEnabled = false;
                    }
                    else
                    {
                        m_JumpBtn.gameObject.SetActive(true);
                        m_JumpBtn.isEnabled = true;
                    }
                }
            }
            if (m_RewardTitle != null)
            {
                // Shown here and hidden again by RefreshRewardGrid when the reward list is empty.
                m_RewardTitle.SetActive(true);
            }
            RefreshRewardGrid();
        }
	}

    public override void DestroyItem()
    {
        RealseTexture();
    }

    /// <summary>
    /// Reads m_completeReward without a null check on data, so data must be a PushFunctionInfo.
    /// </summary>
    public override void InitItem(object data)
    {
        m_PushFuncInfo = data as PushFunctionInfo;
        RewardItem reWard = m_PushFuncInfo.m_completeReward;
        
        // When there is no complete reward, the list is not rebuilt here.
        if (reWard != null)
        {
            m_RewardItemList = new List<RewardItemOrMoney>();
            RewardItemOrMoney _item = null;
            // Order is money, then bound money, then each item, with one field set on each entry;
            // money 100, bound money 0 and two items give three entries.
            if (reWard.m_nMoney > 0)
            {
                _item = new RewardItemOrMoney();
                _item.m_nMoney = reWard.m_nMoney;
                m_RewardItemList.Add(_item);
            }
            if (reWard.m_nBindMoney > 0)
            {
                _item = new RewardItemOrMoney();
                _item.m_nBindMCoin = reWard.m_nBindMoney;
                m_RewardItemList.Add(_item);
            }
            for (int i = 0; i < reWard.m_ListRewardItems.Count; i++)
            {
                _item = new RewardItemOrMoney();
                _item.m_RewardItem = reWard.m_ListRewardItems[i];
                m_RewardItemList.Add(_item);
            }
        }

        RefreshItem();
    }

    /// <summary>
    /// Falls back to the default texture when the loader has nothing under that key, and shows the
    /// texture object in both cases.
    /// </summary>
    void LoadIconFinish(string strKey)
    {
       Texture _tex =  IconLoader.GetTexture(strKey);
       if (_tex != null)
       {
           SetSmallTexture(_tex);
       }
       else
       {
           SetSmallTexture(m_DefaultTexture);
       }
       if (m_FuncIconTex != null)
       {
           m_FuncIconTex.gameObject.SetActive(true);
       }
       EnableLoadingTexture(false);

    }

    void SetSmallTexture(Texture styleTexture)
    {
        if (m_FuncIconTex != null)
        {
            m_FuncIconTex.mainTexture = styleTexture;
            // Scale comes from CommonFunc.GetTextureScale for the chosen texture, so textures of
            // different sizes get different scales.
            m_FuncIconTex.cachedTransform.localScale = CommonFunc.GetTextureScale(styleTexture);
        }
    }

    void EnableLoadingTexture(bool isEnable)
    {
        if (m_LoadingTexture != null)
        {
            m_LoadingTexture.SetActive(isEnable);
        }
    }

    void RealseTexture()
    {        
        // Releasing clears the name, so a second call does nothing until a new texture is
        // requested.
        if( !string.IsNullOrEmpty(m_CurTextureName))
        {
            IconLoader.ReleaseTexture(m_CurTextureName, LoadIconFinish);
            m_CurTextureName = null;
        }
    }

    /// <summary>
    /// Clears the reward rows before dropping the list they were built from.
    /// </summary>
    public void ClearData()
    {
        ClearRewardItems();
        m_PushFuncInfo = null;
        m_RewardItemList = null;
    }

    /// <summary>
    /// Refreshs the grid.
    /// </summary>
    private void RefreshRewardGrid()
    {
        if (m_RewardOverlapped != null && m_RewardItemList != null)
        {
            // A null list leaves the grid and the title as they are; only an empty list hides the
            // title.
            if (m_RewardItemList.Count == 0 && m_RewardTitle != null)
            {
                m_RewardTitle.SetActive(false);
            }
            m_RewardOverlapped.RefreshGrid<RewardItemOrMoney>(m_RewardItemList, this);
        }
    }
    /// <summary>
    /// Clears the data of every cached grid object that has a PushFuncRewardItem component.
    /// </summary>
    private void ClearRewardItems()
    {
        PushFuncRewardItem _item = null;
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            var cache = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            if (cache != null)
            {
                for (int i = 0; i < cache.ItemList.Count; i++)
                {
                    _item = cache.ItemList[i].GetComponent<PushFuncRewardItem>();
                    if (_item != null)
                    {
                        _item.ClearData();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Raises the click go to button event.
    /// </summary>
    private void OnClickGoToBtn()
    {
        if (m_PushFuncInfo != null)
        {
            // When the target UI (the lobby or the world map) is already showing, the MiShu UI is
            // only closed; any other jump goes through GoToTargetControl.
            if ((m_PushFuncInfo.m_JumpType == (byte)JumpType.JumpLobby && UIMgr.IsUIShowing(UIFlag.ui_lobby)) ||
                (m_PushFuncInfo.m_JumpType == (byte)JumpType.WorldMap && UIMgr.IsUIShowing(UIFlag.ui_world)))
            {
                if (m_MiShuCtrl != null)
                {
                    m_MiShuCtrl.OnClickClose();
                }
            }
            else
            {
                if (m_GoToControl != null)
                {
                    m_GoToControl.GotoTarget((JumpType)m_PushFuncInfo.m_JumpType);
                }
            }
        }
    }

    /// <summary>
    /// Pages the reward grid forward; OnClickPre pages it back.
    /// </summary>
    private void OnClickNext()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowNext();
        }
    }

    private void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        }
    }
}

/*
 * Works out a player's skin tint and applies it. When the current skin item ID is zero, it is
 * resolved by handing five getters to CommonFunc.DoTaskList in a fixed order: transform cloth,
 * candy override, equipped capsule cloth, default equip, then init config. Each getter writes a
 * candidate ID through its ref argument and returns whether it found one. The chosen item's 0–255
 * RGBA values become a Color. That Color is set as "_Color" through a MaterialPropertyBlock on
 * every renderer in the player's render list, or set directly on a material whose shader name
 * contains "Skin". The render list and item data are read from the player lazily.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Item;
using UnityEngine;

public class PlayerComSkin
{
    #region declare

    private NewPlayer           mPlayer;

    /// <summary>
    /// Taken from mPlayer.RenderGoList, and both null lists and null entries inside a list are
    /// skipped when tinting.
    /// </summary>
    private List<GameObject>[]  mRenderGoList;
    private PlayerItem          mPlayerItems;
    /// <summary>
    /// Zero means "not chosen": GetSkinColor then runs the fallback chain instead of using it
    /// directly.
    /// </summary>
    private uint                mCurSkinItemID = 0;

    /// <summary>
    /// Only consulted as the second source in the chain, after a transform cloth skin.
    /// </summary>
    private uint                mCandySkinID = 0;

    #endregion

    #region struct
     
    public PlayerComSkin(NewPlayer player)
    {
        InitData(player);
    }

    #endregion

    #region property

    public uint CurSkinID
    {
        get { return mCurSkinItemID; }
        set { mCurSkinItemID = value; }
    }

    public uint SkinCandyID
    {
        get { return mCandySkinID; }
        set { mCandySkinID = value; }
    }
    #endregion

    /// <summary>
    /// Copies only the candy override; the current skin ID and render data stay this instance's
    /// own.
    /// </summary>
    public void Clone(PlayerComSkin com)
    {
        SkinCandyID = com.SkinCandyID;
    }

    #region action

    /// <summary>
    /// The argument count picks the action. With none, the current skin is reapplied to all
    /// renderers. With one, it is stored as the current skin ID (it must be a boxed uint or the
    /// cast throws) and applied. With two, only the first is used, as a Material. Three or more do
    /// nothing.
    /// </summary>
    public void Refresh(params object[] objs)
    {
        if (objs.Length == 0)
        {
            SetSkinColor();
        }
        if (objs.Length == 1)
        {
            CurSkinID = (uint)objs[0];
            SetSkinColor();
        }else if (objs.Length == 2)
        {
            SetMatColor((Material)objs[0]);
        }
    }

 

    #endregion

    #region func
    public uint GetTrueSkinItemID(uint skinItemID)
    {
        // For a uint this is only true when the ID is exactly zero, so any explicit ID bypasses
        // the fallback chain.
        if (skinItemID <= 0)
        {
            CommonFunc.DoTaskList(ref skinItemID,GetColor_transform, GetColor_candy,GetColor_normal, GetColor_default, GetColor_initConfig);
        }
        return skinItemID;
    }

    public static Color GetSkinColorByItem(uint itemType)
    {
        Color skinColor = Color.white;
        var info = ItemDataMgr.GetSkinInfoByID(itemType);
        if (info != null)
        {
            // Each channel is scaled from 0–255 to 0–1, e.g. m_nR 255 gives 1.0 and 128 gives
            // about 0.502; an unknown item leaves white.
            skinColor = new Color(info.m_nR / 255.0f, info.m_nG / 255.0f, info.m_nB / 255.0f, info.m_nA / 255.0f);

        }
        return skinColor;
    }

    #endregion


    #region util_func

    private void SetSkinColor()
    {
        // Re-reads the player's render list and items in case they were null when this object was
        // constructed.
        InitData();
        Color skinColor = GetSkinColor(CurSkinID);
        SetRenderColor(mRenderGoList, skinColor);
    }

    public static void SetRenderColor(List<GameObject>[] renderGoList, Color skinColor)
    {
        for (int i = 0; i < renderGoList.Length; i++)
        {
            var arr = renderGoList[i];
            if (arr == null)
                continue;
            for (int j = 0; j < arr.Count; j++)
            {
                var rendererGo = arr[j];
                if (rendererGo == null)
                {
                    Debug.LogError("PlayerComSkin Refresh failed.SkinnedMeshRenderer can not be null.");
                    continue;
                }
                var render = rendererGo.renderer;
                if (render == null)
                {
                    continue;
                }
                SetMatPropertyColor(render, skinColor);
            }
        }
    }

    public static void SetMatPropertyColor(Renderer renderer, Color skinColor)
    {
        // A fresh block per renderer carries only "_Color", and SetPropertyBlock replaces any
        // block the renderer already had.
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        block.Clear();
        block.SetColor("_Color", skinColor);
        renderer.SetPropertyBlock(block);
    }

    private void SetMatColor(Material mat)
    {
        Color skinColor = GetSkinColor(CurSkinID);

        if (mat != null)
        {
            // The name check is case-sensitive. Because the material itself is changed, every
            // renderer sharing it is tinted too.
            if (mat.shader.name.Contains("Skin"))
            {
                mat.SetColor("_Color", skinColor);
            }
        }
    }

    #region util
    private void InitData(NewPlayer player)
    {
        mPlayer = player;
        InitData();
    }

    private void InitData()
    {
        // Player data is fetched only while either field is null; once both are set they are kept
        // even if the player's lists change.
        if (mRenderGoList == null || mPlayerItems == null)
        {
            mRenderGoList = mPlayer.RenderGoList;
            mPlayerItems = mPlayer.RoleItem;
        }
    }
    #endregion
    #endregion

    #region get color
    private Color GetSkinColor(uint skinItemID)
    {
        skinItemID = GetTrueSkinItemID(skinItemID);
        // If every source fails, the ID stays zero and the result is plain white.
        return skinItemID > 0 ? GetSkinColorByItem(skinItemID) : Color.white;
    }

    private bool GetColor_transform(ref uint skinItemID)
    {
        // Reset first so a miss leaves zero rather than the caller's value.
        skinItemID = 0;
        bool b = false;
        if (mPlayerItems != null && mPlayerItems.HasTransformCloth())
        {
            CEquipItem item = mPlayerItems.GetItemByPos(Item_Column.ItemPlayerColumn_ClothTransform, (byte)ItemCloth_Type.ItemCloth_Type_Skin);
            if (item != null)
            {
                skinItemID = item.ItemInfo.m_nType;
                b = true;
            }
        }
        return b;
    }

    private bool GetColor_candy(ref uint skinItemID)
    {
        skinItemID = SkinCandyID;
        return skinItemID != 0;
    }

    private bool GetColor_normal(ref uint skinItemID)
    {
        skinItemID = 0;
        bool b = false;
        if (mPlayerItems != null)
        {
            CEquipItem item = mPlayerItems.GetItemByPos(Item_Column.ItemPlayerColumn_ClothCapsule, (byte)ItemCloth_Type.ItemCloth_Type_Skin);
            if (item != null)
            {
                skinItemID = item.ItemInfo.m_nType;
                b = true;
            }
        }
        return b;
    }

    private bool GetColor_default(ref uint skinItemID)
    {
        skinItemID = 0;
        bool b = false;
        // The default equip is skipped while a transform cloth is worn, since the transform source
        // takes over in that case.
        if (mPlayerItems != null && mPlayerItems.HasTransformCloth() == false)
        {
            CEquipItem item = mPlayerItems.GetDefaultEquip(ItemCloth_Type.ItemCloth_Type_Skin);
            if (item != null)
            {
                skinItemID = item.ItemInfo.m_nType;
                b = true;
            }
        }
        return b;
    }

    private bool GetColor_initConfig(ref uint skinItemID)
    {
        string initEquipStr = SystemSetting.GetInitEquipResStr(ItemCloth_Type.ItemCloth_Type_Skin, mPlayer.RoleAttr.IsBoy);
        // TryParse writes zero and returns false when the config string is not a number.
        return uint.TryParse(initEquipStr, out skinItemID);
    }

    #endregion
}

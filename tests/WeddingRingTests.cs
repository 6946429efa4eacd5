/*
 * Drives the wedding ring window from start to finish: the constructor fills the static ring, item
 * and effect tables, gives the main player a worn ring and a ring in the bag, and builds the
 * window with a two-cell grid. Tests then open the window, click its handlers by name, and check
 * the network messages it sends, the toasts, the button label and state, and how it reacts to
 * server results fed in through Receive. Common rings 1–4 span two pages (101–102, then 103–104)
 * and special ring 1 is 201; ring 3 has a cost and a preview effect, and ring 4 has neither.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Data.ActionEffect;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Prefab;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.WeddingRing;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Couple;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Network.Wedding;
using UnityEngine;
using Xunit;

/// <summary>
/// The wedding ring window: ring pages, the action button, preview, tips and the server's
/// results.
/// </summary>
public class WeddingRingTests : EngineTest
{
    /// <summary>
    /// The window and its child widgets are kept as fields so tests can read labels, button states
    /// and the page without searching the hierarchy.
    /// </summary>
    private readonly WeddingRing_Control m_Wnd;
    private readonly UICheckboxExtern m_Common;
    private readonly UICheckboxExtern m_Special;
    private readonly UIImageButton m_PreView;
    private readonly UIImageButton m_Btn;
    private readonly UILabel m_Label;
    private readonly OverlappedGrid m_Grid;
    private readonly WeddingRing_ShowPlayer m_ShowPlayer;
    private readonly GameObject m_Blocking;
    private readonly PlayerBase m_Player = new PlayerBase();
    /// <summary>
    /// Its male and female infos are distinct objects, which lets the preview test check by
    /// reference which one reached the preview model.
    /// </summary>
    private readonly ActionEffectDataInfo m_Effect = new ActionEffectDataInfo { MaleInfo = new ActionEffectBaseInfo(), FemaleInfo = new ActionEffectBaseInfo() };

    public WeddingRingTests()
    {
        // Registers every ring id and the cost item 900 with a name and icon built from the id;
        // toast and confirmation texts such as Item104 and Item900 come from these names.
        foreach (uint id in new uint[] { 101, 102, 103, 104, 201, 900 })
        {
            ItemDataMgr.m_ItemDic[id] = new CItemInfo { m_nType = id, m_strName = "Item" + id, m_strIcon = "icon" + id };
        }
        AddRing(false, 1, 101, CommonRingReceiveState.HasReceive);
        AddRing(false, 2, 102, CommonRingReceiveState.HasReceive);
        // Ring 3 costs two of item 900; list position 2 below is also ring 3, which adds a cost of
        // 100 MCoin.
        AddRing(false, 3, 103, CommonRingReceiveState.CanNotReceive).ConsumeItem = new CItemReward { ItemId = 900, Count = 2 };
        WeddingRingMgr.m_CommonRingInfos[2].RewardMoneyElem = new CRewardMoneyElem { m_nType = Money_Type.MCoin, m_nAmount = 100 };
        AddRing(false, 4, 104, CommonRingReceiveState.CanReceive);
        AddRing(true, 1, 201, CommonRingReceiveState.CanReceive);
        // Runs only after every ring and state above is registered.
        WeddingRingData.SerializeRingData();
        // Only ring 103 maps to an action effect (7, commend 5), so 104 is the ring without a
        // preview.
        WeddingRingMgr.m_ActEffInfoDic[103] = new WeddingActionEffectInfo { nActEffectID = 7, nCommend = 5 };
        ActtionEffectMgr.m_ActionEffectDic[7] = m_Effect;
        CommonLogicData.MainPlayer = m_Player;
        // Ring 101 is worn in slot 0 of the wedding ring column and ring 102 sits in slot 3 of the
        // badge column; the wear test expects exactly these two slots in its use messages.
        GiveItem(101, Item_Column.ItemPlayerColumn_WeddingRing, 0);
        GiveItem(102, Item_Column.ItemBagColumn_Badge, 3);

        // The root starts inactive so every field can be set before the window starts up when root
        // is activated.
        GameObject root = NewObject("ui_weddingring", null, false);
        m_Common = NewComponent<UICheckboxExtern>("common", root);
        m_Special = NewComponent<UICheckboxExtern>("special", root);
        m_Common.radioButtonRoot = m_Special.radioButtonRoot = root.transform;
        m_PreView = NewComponent<UIImageButton>("preview", root);
        m_Btn = NewComponent<UIImageButton>("btn", root);
        m_Label = NewComponent<UILabel>("label", root);
        ItemTips_ViewCtrl tips = NewComponent<ItemTips_ViewCtrl>("tips", null, false);
        tips.Set("m_NameLabel", NewComponent<UILabel>("name", tips.gameObject));
        WeddingRing_Item item = NewComponent<WeddingRing_Item>("item", null, false);
        GlobUI_GoodsItem goods = NewComponent<GlobUI_GoodsItem>("goods", item.gameObject);
        goods.Set("m_IconSprite", NewComponent<UISprite>("icon", goods.gameObject));
        item.Set("m_GoodsItem", goods).Set("m_EquipMark", NewObject("mark", item.gameObject)).Set("m_TipsPrefab", tips);
        m_Grid = NewComponent<OverlappedGrid>("grid", root);
        // A page holds two cells, which is what splits the four common rings across two pages.
        m_Grid.Set("m_ItemPrefab", item.gameObject).Set("m_ItemGrid", NewComponent<UISimpleGrid>("cells", m_Grid.gameObject)).Set("m_PageItemCount", 2);
        m_ShowPlayer = NewComponent<WeddingRing_ShowPlayer>("model", root);
        m_Blocking = NewObject("blocking", root);
        m_Wnd = root.AddComponent<WeddingRing_Control>();
        m_Wnd.Set("m_CommonRingExtern", m_Common).Set("m_SpecialRingExtern", m_Special).Set("m_PreViewBtn", m_PreView)
            .Set("m_ReceiveBtn", m_Btn).Set("m_BtnLabel", m_Label).Set("m_OverlappedGrid", m_Grid)
            .Set("m_ShowPlayerCtrl", m_ShowPlayer).Set("m_TipsBlocking", m_Blocking);
        root.SetActive(true);
        Frame();
    }

    /// <summary>
    /// Adds a ring to the common or special list and records its receive state in the matching
    /// table under the same index.
    /// </summary>
    private static WeddingRingInfoBase AddRing(bool special, int index, uint ringId, CommonRingReceiveState state)
    {
        WeddingRingInfoBase info = new WeddingRingInfoBase { Index = index, RingId = ringId };
        (special ? WeddingRingMgr.m_SpecialRingInfos : WeddingRingMgr.m_CommonRingInfos).Add(info);
        (special ? WeddingRingData.m_SpecialRingStates : WeddingRingData.m_CommonRingStates)[index] = state;
        return info;
    }

    private void GiveItem(uint id, Item_Column column, ushort index, ushort count = 1)
    {
        m_Player.RoleItem.m_ItemList.Add(new CEquipItem { m_ItemInfo = ItemDataMgr.GetByID(id), m_nColumn = column, m_nIndex = index, m_nCount = count });
    }

    private static void Open() => UIMgr.ShowUISync(UIFlag.ui_weddingring);

    /// <summary>
    /// Only active cells count, so cells the cache keeps hidden do not shift the positions that
    /// Select and ShownRings use.
    /// </summary>
    private List<WeddingRing_Item> Cells() => m_Grid.Unit.ItemMgr.ItemCache.ItemList.Where(c => c.gameObject.activeSelf).Cast<WeddingRing_Item>().ToList();

    private uint[] ShownRings() => Cells().Select(c => c.GetComponentInChildren<GlobUI_GoodsItem>().ItemID).ToArray();

    /// <summary>
    /// Clicks a cell by its position on the current page, not by ring index.
    /// </summary>
    private void Select(int cell) => Click(Cells()[cell], "OnClick");

    private static string Toast => DynamicPrefabMgr.Instance.ToastTips.Content;

    /// <summary>
    /// Selecting 103 and then 104 leaves 104 as the pick: the tips show its name and the blocking
    /// layer is up, and receiving sends common index 4.
    /// </summary>
    [Fact]
    public void ReceivesTheSelectedRingKeepsItsPageAndArmsWearing()
    {
        Open();
        Click(m_Wnd, "OnClickNext");
        Select(0);
        Select(1);
        Frame();
        Assert.Equal("Item104", m_Wnd.GetComponentsInChildren<ItemTips_ViewCtrl>().Single().GetComponentInChildren<UILabel>().text);
        Assert.True(m_Blocking.activeSelf);
        Click(m_Wnd, "OnClickBtn");

        GameMsg_C2S_GetWeddingRing msg = Sent<GameMsg_C2S_GetWeddingRing>().Single();
        Assert.Equal(4, msg.m_nIndex);
        Assert.False(msg.m_bSpecial);
        // An error-free result toasts, lowers the blocking layer, stays on page two and re-arms
        // the button as Wear for the ring just received.
        Receive(new GameMsg_S2C_GetWeddingRingResult());
        Assert.Equal("Ring received", Toast);
        Assert.False(m_Blocking.activeSelf);
        Assert.Equal(new uint[] { 103, 104 }, ShownRings());
        Assert.Equal("Wear", m_Label.text);
        Assert.True(m_Btn.isEnabled);
    }

    /// <summary>
    /// With nothing selected, both buttons are disabled and a click neither sends a message nor
    /// opens the mall or a tips box.
    /// </summary>
    [Fact]
    public void OpensOnOrdinaryRingsUnarmed_ReturnRefreshOpensSpecialRingsOnce()
    {
        Open();
        Assert.Equal(new uint[] { 101, 102 }, ShownRings());
        Assert.False(m_PreView.isEnabled || m_Btn.isEnabled);
        Assert.Equal("Receive", m_Label.text);
        Click(m_Wnd, "OnClickBtn");
        Assert.Empty(NetworkMgr.SendQueue);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_mall) || UIMgr.IsUIShowing(UIFlag.ui_tipsbox));

        // Reopening with ReturnToRingUI set is expected to open on the special page and clear the
        // flag, so it takes effect only once.
        WeddingRingData.ReturnToRingUI = true;
        Open();
        Assert.Equal(new uint[] { 201 }, ShownRings());
        Assert.True(m_Special.isChecked && !m_Common.isChecked);
        Assert.False(WeddingRingData.ReturnToRingUI);
    }

    [Fact]
    public void ActsOnTheRingPickedLastOfEitherPage_ErrorsToastTheirCode()
    {
        GiveItem(900, Item_Column.ItemBagColumn_Expandable, 0, 2);
        Open();
        // A special ring is picked and then a common ring on page two; the request must follow the
        // last pick, common index 4.
        Click(m_Wnd, "OnSpecialRing");
        Select(0);
        Click(m_Wnd, "OnCommonRing");
        Click(m_Wnd, "OnClickNext");
        Select(1);
        Click(m_Wnd, "OnClickBtn");

        GameMsg_C2S_GetWeddingRing msg = Sent<GameMsg_C2S_GetWeddingRing>().Single();
        Assert.Equal("False 4", msg.m_bSpecial + " " + msg.m_nIndex);
        // A nonzero error code is shown as a toast whose key carries the code.
        Receive(new GameMsg_S2C_GetWeddingRingResult { m_nError = 3 });
        Assert.Equal("WeddingRing_Error_3", Toast);

        Click(m_Wnd, "OnSpecialRing");
        Select(0);
        Click(m_Wnd, "OnCommonRing");
        Click(m_Wnd, "OnClickNext");
        Select(0);
        Click(m_Wnd, "OnClickBtn");
        // Confirming the tips box is what sends the level-up, here for common ring 3.
        Shown<TipsBoxParam>(UIFlag.ui_tipsbox).m_OnYes();
        GameMsg_C2S_LevelUpWeddingRing levelUp = Sent<GameMsg_C2S_LevelUpWeddingRing>().Single();
        Assert.Equal("False 3", levelUp.m_bSpecial + " " + levelUp.m_nIndex);
    }

    /// <summary>
    /// Without two of item 900, ring 103 offers Go to mall, and the mall is opened with the ring
    /// window as both parent and return target.
    /// </summary>
    [Fact]
    public void WithoutTheCostItemsGoesToTheMall_WithThemLevelsUpOnlyOnYes()
    {
        Open();
        Click(m_Wnd, "OnClickNext");
        Select(0);
        // Closing the tips must lower the blocking layer and clear TempTips.
        Click(m_Wnd, "OnClickCloseTips");
        Frame();
        Assert.False(m_Blocking.activeSelf || m_Wnd.TempTips != null);
        Assert.Equal("Go to mall", m_Label.text);
        Click(m_Wnd, "OnClickBtn");
        WndData mall = UIMgr.GetWndData(UIFlag.ui_mall);
        Assert.Equal(UIFlag.ui_weddingring, mall.ParentFlag);
        Assert.Equal(UIFlag.ui_weddingring, mall.ReturnFlag);

        GiveItem(900, Item_Column.ItemBagColumn_Expandable, 0, 2);
        Select(0);
        Assert.Equal("Level up", m_Label.text);
        Click(m_Wnd, "OnClickBtn");
        TipsBoxParam box = Shown<TipsBoxParam>(UIFlag.ui_tipsbox);
        // The confirmation text includes the cost item's name and count and the 100 M coins from
        // ring 3's money cost.
        Assert.Equal("Spend [ff6600]Item9002 pcs[-] and [ff6600] M coins100[-] to level up this ring?", box.m_Content);
        // Nothing is sent until Yes is pressed on the box.
        Assert.Empty(Sent<GameMsg_C2S_LevelUpWeddingRing>());
        box.m_OnYes();
        GameMsg_C2S_LevelUpWeddingRing msg = Sent<GameMsg_C2S_LevelUpWeddingRing>().Single();
        Assert.Equal(3, msg.m_nIndex);
        Assert.False(msg.m_bSpecial);
        Receive(new GameMsg_S2C_LevelUpWeddingRingResult());
        Assert.Equal("Ring levelled up", Toast);
    }

    /// <summary>
    /// The worn ring's cell shows the equip mark; wearing 102 sends two use messages, first for the
    /// worn ring's slot 0 and then for 102's bag slot 3.
    /// </summary>
    [Fact]
    public void WearingTakesOffTheWornRingFirst_OnlyItsRefreshCounts_FailuresToast()
    {
        Open();
        Assert.True(Cells()[0].transform.Find("mark").gameObject.activeSelf);
        Select(1);
        Assert.Equal("Wear", m_Label.text);
        Click(m_Wnd, "OnClickBtn");

        Assert.Equal(new[] { "8:0", "2:3" }, Sent<GameMsg_C2S_UseItem>().Select(m => m.nColumn + ":" + m.nIndex));
        // A refresh for an unrelated item type is ignored: no toast appears and the button stays
        // enabled.
        Receive(new GameMsg_S2C_RefreshItem { nItemType = 900 });
        Assert.Null(Toast);
        Assert.True(m_Btn.isEnabled);
        // Only the refresh for the previously worn ring 101 completes the wear, with a toast, a
        // Worn label and a disabled button.
        Receive(new GameMsg_S2C_RefreshItem { nItemType = 101 });
        Assert.Equal("Ring worn", Toast);
        Assert.Equal("Worn", m_Label.text);
        Assert.False(m_Btn.isEnabled);
        // A failed item use toasts a key that carries the error code.
        Receive(new GameMsg_S2C_UseItemFailed { m_nErrorCode = 5 });
        Assert.Equal("ItemError_5", Toast);

        // Selecting the ring shown as worn also gives a Worn label with the button disabled.
        Select(0);
        Assert.Equal("Worn", m_Label.text);
        Assert.False(m_Btn.isEnabled);
    }

    [Fact]
    public void PreviewShowsTheEffectOfThePlayersSex_RingsWithoutOneShowNothing()
    {
        Open();
        Click(m_Wnd, "OnClickNext");
        Select(1);
        Assert.False(m_PreView.isEnabled);
        Click(m_Wnd, "OnClickPreView");
        Assert.False(m_ShowPlayer.gameObject.activeSelf);

        Select(0);
        Assert.True(m_PreView.isEnabled);
        // The player's sex picks the male or female effect info, and the commend value 5 comes
        // from ring 103's entry.
        m_Player.RoleAttr.IsBoy = true;
        Click(m_Wnd, "OnClickPreView");
        Assert.True(m_ShowPlayer.gameObject.activeSelf);
        Assert.Same(m_Effect.MaleInfo, m_ShowPlayer.EffectInfo);
        Assert.Equal(5, m_ShowPlayer.Commend);
        m_Player.RoleAttr.IsBoy = false;
        Click(m_Wnd, "OnClickPreView");
        Assert.Same(m_Effect.FemaleInfo, m_ShowPlayer.EffectInfo);
    }

    [Fact]
    public void DivorceRequestedOrNotifiedCloses_HidingClearsPageSelectionAndCells()
    {
        Open();
        Click(m_Wnd, "OnClickNext");
        Select(0);
        WeddingRingData.ReturnToRingUI = true;
        Receive(new GameMsg_S2C_RequestDivorceSuc());

        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_weddingring) || m_Wnd.gameObject.activeSelf);
        Assert.Equal(0, m_Wnd.CurPage);
        Assert.Null(m_Wnd.CurrentNormalInfo);
        Assert.False(WeddingRingData.ReturnToRingUI);
        Assert.All(m_Grid.Unit.ItemMgr.ItemCache.ItemList, c => Assert.Equal("", c.GetComponentsInChildren<UISprite>(true)[0].spriteName));

        Open();
        // Being notified of a divorce also closes the window.
        Receive(new GameMsg_S2C_NotifyBeDivorced());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_weddingring));
    }
}

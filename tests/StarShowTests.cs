/*
 * Tests the star show sign-up window's fan and idol views and the rank reward row. Build assembles
 * the window in code: each view gets a paged list of overlapped cells, a refresh button and its
 * count labels. The window is activated for one frame before UIMgr shows it on the requested view.
 * Fan and idol data come from the static StarShowSignInfoData, which is filled before Build or
 * before a refresh answer is received; the views read it when shown or refreshed. Helpers find
 * children by name, including inactive ones, so assertions can check both what is shown and what
 * is hidden.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Network;
using PrideLor.Client.Network.StarShow;
using UnityEngine;
using Xunit;

/// <summary>
/// The star show sign-up views (fans, idols) in their window, and the rank reward row.
/// </summary>
public class StarShowTests : EngineTest
{
    private StarShowSignUICtrl m_Wnd;
    private StarShowSignUI_Funs m_Funs;
    private StarShowSignUI_Idol m_Idol;

    /// <summary>The sign-up window as its prefab holds it, with both views, opened for one.</summary>
    private void Build(EStarShowSignUpViewType viewType)
    {
        // Both views are built even though only one is shown. The root starts inactive and is
        // activated for one frame, so every component starts with its fields set before ShowUISync
        // picks the view.
        GameObject root = NewObject("signup", null, false);
        m_Wnd = root.AddComponent<StarShowSignUICtrl>();
        m_Funs = View<StarShowSignUI_Funs>(root, "mStarShowFunUIList", Cell<StarShowSignUI_FunsUnit>(FanItem()));
        m_Funs.Set("mFunLimitLabel", NewComponent<UILabel>("limit", m_Funs.gameObject)).Set("mGlodMasterLabel", NewComponent<UILabel>("gold", m_Funs.gameObject));
        StarShowSignUI_IdolItem idol = NewComponent<StarShowSignUI_IdolItem>("idol", null, false);
        idol.Set("mNameLabel", NewComponent<UILabel>("name", idol.gameObject)).Set("mCheckBoxExtern", idol.gameObject.AddComponent<UICheckboxExtern>());
        m_Idol = View<StarShowSignUI_Idol>(root, "m_StarShowIdolList", Cell<StarShowSignUI_IdolUnit>(idol.gameObject));
        m_Idol.Set("mIdolLabel", NewComponent<UILabel>("count", m_Idol.gameObject));
        m_Wnd.Set("m_FunsView", m_Funs).Set("m_IdolView", m_Idol);
        root.SetActive(true);
        Frame();
        UIMgr.ShowUISync(UIFlag.ui_starshow_signup, viewType);
    }

    private static T View<T>(GameObject root, string listField, GameObject cell) where T : AStarShowBaseUI
    {
        // Each view starts inactive, and the window activates the one asked for. Both views use
        // StarShowSignUI_IdolList as their paged list and differ only in the cell prefab.
        T view = NewComponent<T>(typeof(T).Name, root, false);
        // The refresh sprite sits on the collider's object, so a test can read the button's colour
        // from the collider with GetComponent<UISprite>.
        RefreshBtnCtrl btn = new RefreshBtnCtrl { mBoxCollider = NewComponent<BoxCollider>("refresh", view.gameObject) };
        btn.mRefreshSprite = btn.mBoxCollider.gameObject.AddComponent<UISprite>();
        return view.Set(listField, NewComponent<StarShowSignUI_IdolList>("list", view.gameObject).Set("m_CellPrefab", cell)).Set("mRefreshBtnCtrl", btn);
    }

    private static GameObject Cell<T>(GameObject item) where T : UIOverlappedCell
    {
        T cell = NewComponent<T>("cell", null, false);
        // An overlapped cell lays out one page of items in its grid from the item prefab; the fan
        // view shows four items per page.
        return cell.Set("m_SimpleGrid", NewComponent<UISimpleGrid>("items", cell.gameObject)).Set("m_ItemPrefab", item).gameObject;
    }

    private static GameObject FanItem()
    {
        StarShowSignUI_FunsItem item = NewComponent<StarShowSignUI_FunsItem>("fan", null, false);
        GameObject go = item.gameObject;
        UIAtlas atlas = NewComponent<UIAtlas>("atlas");
        // The atlas holds only mxxc_1, sized 40 by 30; the first fan's rank sprite ends up scaled
        // to that size.
        atlas.spriteList.Add(new UIAtlas.Sprite { name = "mxxc_1", outer = new Rect(0, 0, 40, 30) });
        UISprite rankSprite = NewComponent<UISprite>("rankSprite", go);
        rankSprite.atlas = atlas;
        // mPraiseOnlinePos and mPraiseOfflinePos differ only in x (1 and 2), which is how tests
        // tell which one the praise marker took.
        item.Set("mRankObj", Rank(rankSprite, NewComponent<UILabel>("rank", go)))
            .Set("mPhoto", go.AddComponent<UIPhoto>().Set("m_PhotoTexture", go.AddComponent<UITexture>()))
            .Set("mCheckBoxExtern", go.AddComponent<UICheckboxExtern>())
            .Set("mNameLabel", NewComponent<UILabel>("name", go))
            .Set("mPraiseLabel", NewComponent<UILabel>("praise", go))
            .Set("mFlowerLabel", NewComponent<UILabel>("flower", go))
            .Set("mGlodMasterSprite", NewComponent<UISprite>("goldMark", go))
            .Set("mOffLineLabel", NewComponent<UILabel>("offline", go))
            .Set("mPraiseTrans", NewComponent<UISprite>("praisePos", go).transform)
            .Set("mPraiseOnlinePos", new Vector3(1, 0, 0)).Set("mPraiseOfflinePos", new Vector3(2, 0, 0));
        return go;
    }

    private static RankObject Rank(UISprite sprite, UILabel label)
    {
        // The rank label is given a font, and the background sprite is made a child of the label
        // so Child can find it under the label.
        label.font = NewComponent<UIFont>("font");
        return new RankObject().Set("mRankSprite", sprite).Set("mRankLabel", label).Set("mRankTxtObj", label.gameObject)
            .Set("mBackgroundSprite", NewComponent<UISprite>("bg", label.gameObject));
    }

    private static List<StarShowFunOnlineInfo> SetFans(int count)
    {
        // Replaces the fan info with a limit of 50 and fans numbered from 1. Each fan is online
        // with twice its number in flowers (fan3 has 6). Returns the list for further edits.
        StarShowSignInfoData.m_FunInfo = new StarShowFunInfo { m_nFansMaxCount = 50 };
        for (int i = 1; i <= count; i++)
        {
            StarShowSignInfoData.m_FunInfo.m_FunList.Add(new StarShowFunOnlineInfo { m_nRoleId = (uint)i, m_strRoleName = "fan" + i, IsOnline = true, m_nFlower = 2 * i });
        }
        return StarShowSignInfoData.m_FunInfo.m_FunList;
    }

    private static T Child<T>(Component parent, string name) where T : Component
    {
        // Searches inactive children too, so a hidden part can still be found and checked.
        return parent.GetComponentsInChildren<T>(true).First(c => c.name == name);
    }

    private static List<string> Names(Component view)
    {
        // Returns only active labels, so names from hidden items do not count.
        return view.GetComponentsInChildren<UILabel>().Where(l => l.name == "name").Select(l => l.text).ToList();
    }

    private StarShowSignUI_FunsItem[] FanPage(int page)
    {
        // Page numbers start at 0; the items returned are those active after the move.
        F<StarShowSignUI_IdolList>(m_Funs, "mStarShowFunUIList").MoveToPage(page);
        return m_Funs.GetComponentsInChildren<StarShowSignUI_FunsItem>();
    }

    [Fact]
    public void FanView_OpensOnItsFirstPageOfFourAndMovesPageByPage()
    {
        SetFans(10)[0].IsSuper = true;
        Build(EStarShowSignUpViewType.FunsView);

        Assert.False(m_Idol.gameObject.activeSelf);
        StarShowSignUI_FunsItem[] items = m_Funs.GetComponentsInChildren<StarShowSignUI_FunsItem>();
        // The first page shows fans 1 to 4. Ranks 1 to 3 use the sprites mxxc_1 to mxxc_3, and
        // rank 4 shows its number.
        Assert.Equal(Enumerable.Range(1, 4).Select(i => "fan" + i), Names(m_Funs));
        Assert.Equal(new[] { "mxxc_1", "mxxc_2", "mxxc_3" }, items.Take(3).Select(i => Child<UISprite>(i, "rankSprite").spriteName));
        Assert.Equal("4", Child<UILabel>(items[3], "rank").text);
        // Only the first item is checked, and it becomes the window's showing player.
        Assert.Equal(new[] { true, false, false, false }, items.Select(i => i.GetComponent<UICheckboxExtern>().isChecked));
        Assert.Equal("fan1", m_Wnd.ShowingPlayer.m_strRoleName);
        // Ten fans with one super count as 9 against the limit of 50; the super fan is the single
        // gold fan.
        Assert.Equal("Fans: 9/50", Child<UILabel>(m_Funs, "limit").text);
        Assert.Equal("Gold fans: 1", Child<UILabel>(m_Funs, "gold").text);

        // Page 1 holds ranks 5 to 8 and selects its first fan.
        Assert.Equal("5 6 7 8", string.Join(" ", FanPage(1).Select(i => Child<UILabel>(i, "rank").text)));
        Assert.Equal("fan5", m_Wnd.ShowingPlayer.m_strRoleName);
        // Ten fans fill only pages 0 to 2, so moving to page 3 changes nothing and fan5 stays
        // shown.
        FanPage(3);
        Assert.Equal("fan5", m_Wnd.ShowingPlayer.m_strRoleName);
        // The last page holds the two remaining fans, and the first of them is selected.
        items = FanPage(2);
        Assert.Equal(new[] { "fan9", "fan10" }, Names(m_Funs));
        Assert.True(items[0].GetComponent<UICheckboxExtern>().isChecked && m_Wnd.ShowingPlayer.m_strRoleName == "fan9");

        // Clicking the second item makes fan10 the showing player. Its cloth list is passed on as
        // the same object, and its online state is kept.
        Click(items[1], "OnClickItemSelf", true);
        Assert.Equal(10u, m_Wnd.ShowingPlayer.m_nRoleID);
        Assert.Same(StarShowSignInfoData.m_FunInfo.m_FunList[9].m_ClothList, m_Wnd.ShowingClothList);
        Assert.True(m_Wnd.IsShowingOnline);
    }

    [Fact]
    public void FanItem_ShowsRankSpriteOrNumberOfflineStateCountsAndPhoto()
    {
        List<StarShowFunOnlineInfo> fans = SetFans(5);
        fans[0].IsSuper = true;
        // Fan 1 is super with praise 12345; fan 5 is offline with an offline time of 7300.
        fans[0].m_nPraise = 12345;
        fans[4].IsOnline = false;
        fans[4].m_nOfflineTime = 7300;

        Build(EStarShowSignUpViewType.FunsView);
        StarShowSignUI_FunsItem[] items = m_Funs.GetComponentsInChildren<StarShowSignUI_FunsItem>();

        UISprite first = Child<UISprite>(items[0], "rankSprite");
        Assert.True(first.gameObject.activeSelf && !Child<UILabel>(items[0], "rank").gameObject.activeSelf);
        // The rank 1 sprite is scaled to the atlas rect's 40 by 30, with 1 on z.
        Assert.Equal(new Vector3(40, 30, 1), first.transform.localScale);
        // Praise 12345 reads '12K'; fan 1 has 2 flowers.
        Assert.Equal("12K 2", Child<UILabel>(items[0], "praise").text + " " + Child<UILabel>(items[0], "flower").text);
        Assert.Equal(new[] { true, false }, items.Take(2).Select(i => Child<UISprite>(i, "goldMark").gameObject.activeSelf));
        Assert.False(Child<UILabel>(items[0], "offline").gameObject.activeSelf);
        // An online fan's praise marker takes mPraiseOnlinePos, x = 1.
        Assert.Equal(1f, Child<UISprite>(items[0], "praisePos").transform.localPosition.x);

        Assert.True(Child<UILabel>(items[3], "rank").gameObject.activeSelf && !Child<UISprite>(items[3], "rankSprite").gameObject.activeSelf);
        // Rank 4 shows its number, and its background is 54 wide. Rank 1000 at the end gets 64, so
        // the longer number gets the wider background.
        Assert.Equal(54f, Child<UISprite>(items[3], "bg").transform.localScale.x);

        // The photo texture stays empty until a frame has passed; it is then 64 wide.
        Assert.Null(items[0].GetComponent<UITexture>().mainTexture);
        Frame();
        Assert.Equal(64, items[0].GetComponent<UITexture>().mainTexture.width);

        // Five fans leave one on page 1: the offline fan5. Its rank shows '***', its offline time
        // of 7300 reads as '2 h', and its praise marker takes the offline position, x = 2.
        StarShowSignUI_FunsItem offline = FanPage(1).Single();
        Assert.Equal("***", Child<UILabel>(offline, "rank").text);
        Assert.Equal("Offline 2 h", Child<UILabel>(offline, "offline").text);
        Assert.Equal(2f, Child<UISprite>(offline, "praisePos").transform.localPosition.x);

        UILabel label = NewComponent<UILabel>("label");
        // A separate rank object built for rank 1000.
        Rank(NewComponent<UISprite>("sprite"), label).InitData(1000, true);
        Assert.Equal(64f, Child<UISprite>(label, "bg").transform.localScale.x);
    }

    [Fact]
    public void IdolView_ListsTheSortedIdolsOrTheGuideIdol()
    {
        // Idol limit 20. 'away' is added before 'here' but is offline.
        StarShowSignInfoData.GetIdolCount = 20;
        StarShowSignInfoData.m_IdolList.Add(new StarShowIdolOnlineInfo { m_strRoleName = "away" });
        StarShowSignInfoData.m_IdolList.Add(new StarShowIdolOnlineInfo { m_strRoleName = "here", IsOnline = true });

        Build(EStarShowSignUpViewType.IdolView);

        // Online idols come first, so 'here' leads and becomes the showing player.
        Assert.Equal(new[] { "here", "away" }, Names(m_Idol));
        Assert.Equal("Idols: 2/20", Child<UILabel>(m_Idol, "count").text);
        Assert.Equal("here", m_Wnd.ShowingPlayer.m_strRoleName);
        Click(m_Idol.GetComponentsInChildren<StarShowSignUI_IdolItem>()[1], "OnClickItemSelf", true);
        Assert.Equal("away", m_Wnd.ShowingPlayer.m_strRoleName);
        // m_IdolList[0] is still 'away'. After RefreshData the renamed idol keeps second place
        // behind the online one.
        StarShowSignInfoData.m_IdolList[0].m_strRoleName = "renamed";
        m_Idol.RefreshData();
        Assert.Equal(new[] { "here", "renamed" }, Names(m_Idol));

        List<uint> clothes = new List<uint> { 11, 12 };
        StarShowSignInfoData.m_SignInfo = new StarShowSignInfo { m_ClothList = clothes };
        CommonLogicData.MainPlayer = new PlayerBase();
        CommonLogicData.MainPlayer.RoleAttr.IsBoy = true;
        // At this guide step, RefreshList shows one guide idol instead of the list. The guide idol
        // wears the sign-up cloth list, as the same object, and takes the main player's sex.
        StarShowSignInfoData.CurrentStarShowSignUpGuideSmallStep = EStarShowSignUpGuideStep.DialogThree_8_StarShowCtrl;
        m_Idol.RefreshList();

        Assert.Single(m_Idol.GetComponentsInChildren<StarShowSignUI_IdolItem>());
        Assert.Equal("Idols: 1/20", Child<UILabel>(m_Idol, "count").text);
        Assert.Same(clothes, m_Wnd.ShowingClothList);
        Assert.True(m_Wnd.ShowingPlayer.m_bIsBoy);
        // UpdateGuide moves the guide to the next step, and the count drops to 0.
        m_Idol.UpdateGuide();
        Assert.Equal(EStarShowSignUpGuideStep.DialogThree_9_StarShowCtrl, StarShowSignInfoData.CurrentStarShowSignUpGuideSmallStep);
        Assert.Equal("Idols: 0/20", Child<UILabel>(m_Idol, "count").text);
    }

    [Fact]
    public void Refresh_KeepsTheButtonOffUntilTheAnswer_HideAndCloseEndTheViews()
    {
        // No fans, so the fan view opens empty.
        SetFans(0);
        Build(EStarShowSignUpViewType.FunsView);
        BoxCollider fanBtn = Child<BoxCollider>(m_Funs, "refresh"), idolBtn = Child<BoxCollider>(m_Idol, "refresh");

        // Refresh sends one request and disables the button, greying its sprite, until the answer
        // arrives.
        Click(m_Funs, "OnClickRefreshBtn");
        Assert.Equal(GameMsgType.MSG_C2S_StarShow_RefreshFanInfo, Sent<GameMsgBase>().Single().MsgType);
        Assert.False(fanBtn.enabled);
        Assert.Equal(Color.gray, fanBtn.GetComponent<UISprite>().color);
        // The new fan data is set before the answer arrives. The answer re-enables the button,
        // restores white and redraws the list.
        SetFans(1);
        Receive(GameMsgType.MSG_S2C_StarShow_RefreshFanInfoRes);
        Assert.True(fanBtn.enabled);
        Assert.Equal(Color.white, fanBtn.GetComponent<UISprite>().color);
        Assert.Equal(new[] { "fan1" }, Names(m_Funs));

        // Hiding the window empties the fan view's data and deactivates the view.
        UIMgr.HideUI(UIFlag.ui_starshow_signup);
        Assert.Empty(m_Funs.DataList());
        Assert.False(m_Funs.gameObject.activeSelf);
        UIMgr.ShowUISync(UIFlag.ui_starshow_signup, EStarShowSignUpViewType.IdolView);
        // The idol view's refresh disables its own button; the fan view stays hidden.
        Click(m_Idol, "OnClickRefreshBtn");
        Assert.False(idolBtn.enabled || m_Funs.gameObject.activeSelf);
        StarShowSignInfoData.m_IdolList.Add(new StarShowIdolOnlineInfo { m_strRoleName = "idol" });
        Receive(GameMsgType.MSG_S2C_StarShow_RefreshIdolInfoRes);
        Assert.True(idolBtn.enabled);
        Assert.Equal(new[] { "idol" }, Names(m_Idol));

        // Close empties the idol view's data and hides the window.
        Click(m_Idol, "OnClickCloseBtn");
        Assert.Empty(m_Idol.DataList());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_starshow_signup) || m_Idol.gameObject.activeSelf);
    }

    [Fact]
    public void RankItem_ShowsItsRankAndFillsRewardSlotsItemsThenBindMoneyThenMoney()
    {
        // Builds a reward with the given number of items (id 7, count 2 each) plus bind money and
        // money.
        StarShowReward Reward(int items, int bindMoney, int money)
        {
            StarShowReward reward = new StarShowReward { BindMoney = bindMoney, Money = money };
            for (int i = 0; i < items; i++)
            {
                reward.RewardItems.Add(new StarShowRewardItem { ItemId = 7, Count = 2 });
            }
            return reward;
        }
        // Rank 1 has only a chosen reward. Rank 2 also has a fan reward with four entries. Ranks 3
        // and 10 have no rewards.
        StarShowData.m_RankInfoList.Add(new StarShowRankInfo { Index = 1, SelectedReward = Reward(1, 5, 9) });
        StarShowData.m_RankInfoList.Add(new StarShowRankInfo { Index = 2, SelectedReward = Reward(1, 0, 4), FansReward = Reward(3, 0, 1) });
        StarShowData.m_RankInfoList.Add(new StarShowRankInfo { Index = 3 });
        StarShowData.m_RankInfoList.Add(new StarShowRankInfo { Index = 10 });
        StarShowRankItem row = NewComponent<StarShowRankItem>("row");
        UISprite sprite = NewComponent<UISprite>("sprite", row.gameObject);
        sprite.atlas = NewComponent<UIAtlas>("atlas");
        sprite.atlas.spriteList.Add(new UIAtlas.Sprite { name = "mxxc_1" });
        UILabel label = NewComponent<UILabel>("label", row.gameObject);
        // Three slots for the chosen reward and two for the fan reward.
        GlobUI_GoodsItem[] selected = Enumerable.Range(0, 3).Select(i => NewComponent<GlobUI_GoodsItem>("s", row.gameObject)).ToArray();
        GlobUI_GoodsItem[] fans = Enumerable.Range(0, 2).Select(i => NewComponent<GlobUI_GoodsItem>("f", row.gameObject)).ToArray();
        row.Set("m_SprRank", sprite).Set("m_LblRank", label).Set("m_SelectedRewards", selected).Set("m_FansRewards", fans);

        // Rank 1 uses the sprite, not the label. Slots fill in the order items, bind money, money:
        // item 7 x2, then bind money 5 as MBCoin, then money 9. With no fan reward, the fan slots
        // are hidden.
        row.InitItem(1u);
        Assert.True(sprite.gameObject.activeSelf && !label.gameObject.activeSelf);
        Assert.Equal("mxxc_1", sprite.spriteName);
        Assert.Equal(new[] { "7:None:2", "0:MBCoin:5", "0:Money:9" }, selected.Select(s => s.ItemID + ":" + s.CoinType + ":" + s.Count));
        Assert.DoesNotContain(fans, f => f.gameObject.activeSelf);

        // Rank 2 shows its number. Its chosen reward has one item and money 4 but no bind money,
        // so money takes the second slot and the third slot hides.
        row.InitItem(2u);
        Assert.True(label.gameObject.activeSelf && !sprite.gameObject.activeSelf);
        Assert.Equal("2", label.text);
        Assert.Equal(new[] { true, true, false }, selected.Select(s => s.gameObject.activeSelf));
        Assert.Equal(ItemNumerical_Type.Money, selected[1].CoinType);
        // The fan reward's three items plus money make four entries for two slots, and one error
        // is logged naming both counts.
        Assert.Contains("itemCount:4, items.Length:2", Errors().Single());

        // Rank 3 has no rewards, so every slot is hidden.
        row.InitItem(3u);
        Assert.DoesNotContain(selected.Concat(fans), s => s.gameObject.activeSelf);
        // Index 10 follows the entry with Index 3, and its label reads '4-10'.
        row.InitItem(10u);
        Assert.Equal("4-10", label.text);
    }
}

/*
 * Tests the ui_mishu window end to end. The constructor resets the static quest, push-function,
 * activeness and player data and builds a fresh window hierarchy. Each test then seeds data
 * through Quest, Func or OpenActiveness, and shows the window through UIMgr. It drives the window
 * with Click, Receive, Broadcast and Frame, and reads back serialized fields, sent messages and
 * the parameters of shown windows. O and C make child objects and components, while NewGrid,
 * NewTier and NewSelector wire the serialized fields that the window's scripts read.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activeness;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.CatTreasure;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Medal;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Network.Guide;
using PrideLor.Client.Network.MagicArray;
using PrideLor.Client.Network.Medal;
using PrideLor.Client.Network.MiShu;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

/// <summary>
/// The assistant window (ui_mishu) with its cards, filter, jumps and activeness panel.
/// </summary>
public class MiShuTests : EngineTest
{
    /// <summary>
    /// Serialized names of the window's three OverlappedGrid fields. BuildMiShuWindow uses them to
    /// wire the grids, and Cards uses them to read the visible cards back, so the spelling must
    /// match the window's fields exactly.
    /// </summary>
    private const string PushGrid = "m_PushFuncOverlapped", DailyGrid = "m_DailyQusetOverlapped", SideGrid = "m_SideQuestOverlapped";
    /// <summary>
    /// xUnit creates a new test-class instance for every test, so each test gets its own window
    /// hierarchy.
    /// </summary>
    private readonly MiShuUI_Control m_Wnd;

    public MiShuTests()
    {
        // These statics outlive a test, so they are replaced before the window is built; otherwise
        // quests, push functions or tiers from an earlier test would appear as cards.
        CommonLogicData.MainPlayer = new PlayerBase();
        QuestData.DailyQuestList = new List<ushort>();
        QuestData.SideQuestList = new List<ushort>();
        PushFuncData.CurFuncList = new List<PushFunctionInfo>();
        // The two weekly tiers at 200 and 500 are the values read back in the activeness tests,
        // including the reserved data "500" for week index 1.
        ActivenessData.m_WeekRewardList = new List<ActivenessRewardInfo> { new ActivenessRewardInfo { Index = 0, MinActiveness = 200 },
            new ActivenessRewardInfo { Index = 1, MinActiveness = 500 } };
        m_Wnd = BuildMiShuWindow();
    }

    /// <summary>The window as its prefab holds it, less parts its scripts can do without.</summary>
    private static MiShuUI_Control BuildMiShuWindow()
    {
        // The root starts inactive, so no script on it wakes before all its fields are wired; it
        // is switched on only after that.
        GameObject root = NewObject("ui_mishu", null, false);
        MiShuUI_Control wnd = root.AddComponent<MiShuUI_Control>();
        // The three tab bodies are the objects the tab clicks show and hide. The daily one also
        // carries the activeness panel and the kind selector.
        GameObject push = O(root), daily = O(root), side = O(root);

        // Templates are unparented and inactive. A grid receives them as m_ItemPrefab, and Items
        // counts only active items, so a template never shows up as a card.
        GameObject pushCell = O(null, false);
        pushCell.AddComponent<PushFuncRewardItem>().Set("m_GlobItem", pushCell.AddComponent<GlobUI_GoodsItem>());
        GameObject pushCard = O(null, false);
        // The push card holds both icon kinds, a texture and a sprite. m_LoadingTexture is the
        // object the PushFuncCard test expects to be shown until a loaded texture is applied. Its
        // reward cells come from a grid of its own.
        pushCard.AddComponent<PushFuncItem>().Set("m_FuncIconTex", C<UITexture>(pushCard)).Set("m_DefaultTexture", new Texture2D(4, 4))
            .Set("m_LoadingTexture", O(pushCard)).Set("m_FuncIconSprite", C<UISprite>(pushCard)).Set("m_TitleLbl", C<UILabel>(pushCard))
            .Set("m_Describe", C<UILabel>(pushCard)).Set("m_GoToControl", pushCard.AddComponent<GoToTargetControl>())
            .Set("m_RewardOverlapped", NewGrid(pushCard, pushCell)).Set("m_JumpBtn", C<UIImageButton>(pushCard));

        GameObject questCell = O(null, false);
        // The medal cell sits on its own child object, and its name label is wired before the cell
        // is handed to the reward item.
        MedalUI_MedalEquipItem medal = C<MedalUI_MedalEquipItem>(questCell);
        questCell.AddComponent<DailyRewardItem>().Set("m_GlobItem", questCell.AddComponent<GlobUI_GoodsItem>())
            .Set("m_MedalItem", medal.Set("m_NameLabel", C<UILabel>(medal.gameObject)));
        // The progress label and sprite live under one child, which is also m_PregressObj, so
        // showing or hiding that object covers both.
        GameObject questCard = O(null, false), progress = O(questCard);
        // One quest-card template serves both the daily and the side grid, as wired further down.
        questCard.AddComponent<DailyQuestItem>().Set("m_QuestTitle", C<UILabel>(questCard)).Set("m_Condition", C<UILabel>(questCard))
            .Set("m_QuestType", C<UILabel>(questCard)).Set("m_Progress", C<UILabel>(progress)).Set("m_ProgressSpreite", C<UISprite>(progress))
            .Set("m_PregressObj", progress).Set("m_GetRewardBtn", O(questCard)).Set("m_JumpBtn", C<UIImageButton>(questCard))
            .Set("m_GetRewardLbl", C<UILabel>(questCard)).Set("m_RewardOverlapped", NewGrid(questCard, questCell))
            .Set("m_GoToControl", questCard.AddComponent<GoToTargetControl>());

        // The activeness panel hangs under the daily body. Day tiers are made from the inactive
        // m_ListItemObj template, and the two week tiers exist up front as active objects.
        // m_InitialPos gives the marker its start position on x.
        ActivenessUI_Controller act = C<ActivenessUI_Controller>(daily);
        GameObject actObj = act.gameObject;
        act.Set("m_LsitParents", O(actObj)).Set("m_ListItemObj", NewTier(actObj, false).gameObject)
            .Set("m_CurScoreObj", O(actObj)).Set("m_WeekRewardItems", new[] { NewTier(actObj, true), NewTier(actObj, true) })
            .Set("m_DailyActiveness", C<UILabel>(actObj)).Set("m_ProgressSprite", C<UISprite>(actObj))
            .Set("m_ProgressBg", C<UISprite>(actObj)).Set("m_InitialPos", new Vector3(-200, 0, 0));

        // Ten inactive guide pieces. The Guide test reads indices 6 and 8, so the array must hold
        // at least nine.
        GameObject guides = O(root);
        // The selector gets the root as its target and the handler name OnChangeDailyTaskType.
        // Picking an option therefore reaches the window by that method name.
        wnd.Set("m_PushFuncObj", push).Set("m_DailyQuestObj", daily).Set("m_SideQuestObj", side).Set(PushGrid, NewGrid(push, pushCard))
            .Set(DailyGrid, NewGrid(daily, questCard)).Set(SideGrid, NewGrid(side, questCard)).Set("m_ActivenessCtrl", act)
            .Set("m_NewGuideMgr", guides.AddComponent<NewGuideMgr>().Set("m_MiShuGuides", Enumerable.Range(0, 10).Select(i => O(guides, false)).ToArray()))
            .Set("m_dailySelector", NewSelector(daily, root, "OnChangeDailyTaskType"))
            .Set("m_DailyPointSprite", O(root)).Set("m_SidePointSprite", O(root)).Set("m_PushPointSprite", O(root));
        // Activating the root and running one frame lets the scripts run their wake-up and start
        // code before any test touches the window.
        root.SetActive(true);
        Frame();
        return wnd;
    }

    /// <summary>
    /// Defaults to active; templates pass false.
    /// </summary>
    private static GameObject O(GameObject parent, bool active = true)
    {
        return NewObject("object", parent, active);
    }

    /// <summary>
    /// The new object is named after the component type, which makes the hierarchy readable when a
    /// test fails.
    /// </summary>
    private static T C<T>(GameObject parent, bool active = true) where T : Component
    {
        return NewComponent<T>(typeof(T).Name, parent, active);
    }

    private static OverlappedGrid NewGrid(GameObject parent, GameObject itemPrefab)
    {
        OverlappedGrid grid = C<OverlappedGrid>(parent);
        // Two items per page makes paging visible with little data. For example, a push card with
        // money, bind money and item 501 shows "Money 100" and "MBCoin 50" first, and 501 alone on
        // the next page.
        return grid.Set("m_ItemPrefab", itemPrefab).Set("m_ItemGrid", C<UISimpleGrid>(grid.gameObject)).Set("m_PageItemCount", 2);
    }

    private static ActivenessReward NewTier(GameObject parent, bool isWeek)
    {
        // Week tiers are active at once, while a day tier stays inactive because it only serves as
        // the template that the panel copies.
        ActivenessReward tier = C<ActivenessReward>(parent, isWeek);
        return tier.Set("m_IsWeekReward", isWeek).Set("m_CanGetMark", O(tier.gameObject)).Set("m_HasGotMark", O(tier.gameObject));
    }

    private static PopListPanel NewSelector(GameObject parent, GameObject target, string handler)
    {
        PopListPanel sel = C<PopListPanel>(parent);
        GameObject go = sel.gameObject, list = O(go);
        PopListItem option = C<PopListItem>(go);
        option.Set("m_ItemLabel", C<UILabel>(option.gameObject)).Set("m_selectedBg", C<UISprite>(option.gameObject)).Set("m_seprator", C<UISprite>(option.gameObject));
        // The target and OnChangeSelectionFun name the object and method told about a new
        // selection. m_playMaker is where the selector sends its "OnClick" event, as the Filter
        // test asserts.
        return sel.Set("target", target).Set("OnChangeSelectionFun", handler).Set("m_popPanel", list.AddComponent<UIPanel>())
            .Set("m_dragPanel", list.AddComponent<UIDraggablePanel>()).Set("m_Dock", go.transform).Set("m_listItemPrefab", option.gameObject)
            .Set("m_SimpleGrid", list.AddComponent<UISimpleGrid>()).Set("m_SelfPanel", go.AddComponent<UIPanel>())
            .Set("m_selectText", C<UILabel>(go)).Set("m_playMaker", go.AddComponent<PlayMakerFSM>());
    }

    /// <summary>
    /// Registers the quest in both QuestData dictionaries and appends its id to the side or daily
    /// list in call order, which sets the card order. Every quest needs three songs (Music, target
    /// 3). The tests treat state 1 as in progress with a jump button, 4 as claimable and 5 as
    /// already claimed.
    /// </summary>
    private static QuestItem Quest(ushort id, byte state, JumpType jump = JumpType.Target_Mall, EKindType kind = EKindType.None, bool side = false, params object[] rewards)
    {
        // Side quests are typed NORMAL and daily ones EVERYDAY, so this type together with the
        // list decides which tab shows the quest.
        QuestItem quest = new QuestItem { m_nQuestID = id, m_strName = "quest" + id, m_nType = (byte)(side ? EQuestType.NORMAL : EQuestType.EVERYDAY), m_nKind = (byte)kind, m_nState = state, m_JumpTarget = (byte)jump };
        CQuestDocNew doc = new CQuestDocNew();
        doc.Complete.Add(Quest_Complete_Type.Music, new QuestComplete { CompleteType = Quest_Complete_Type.Music, TargetCount = 3 });
        doc.m_FemaleRewardList.AddRange(rewards);
        QuestData.m_QuestDic[id] = quest;
        QuestData.m_QuestDocDic[id] = doc;
        (side ? QuestData.SideQuestList : QuestData.DailyQuestList).Add(id);
        return quest;
    }

    private static void Func(string name, JumpType jump, string tex = null, int money = 0, int bind = 0, params uint[] items)
    {
        // A null tex gives a sprite icon named "icon_" plus the name; otherwise the texture is
        // looked up by that name. The synopsis is the name plus "!", so "Mall" reads "Mall Mall!"
        // on its card.
        PushFunctionInfo info = new PushFunctionInfo { m_strName = name, m_strSynopsis = name + "!", m_IconType = (byte)(tex == null ? PushFuncIconType.EnumPushFuncIconSprite : PushFuncIconType.EnumPushFuncIconTex), m_strIconName = tex ?? "icon_" + name, m_JumpType = (byte)jump };
        info.m_completeReward = new RewardItem { m_nMoney = money, m_nBindMoney = bind };
        // Each extra item is granted once, so a card lists one cell per id after the money cells.
        info.m_completeReward.m_ListRewardItems.AddRange(items.Select(i => new RewardItemElem { m_nItemID = i, m_nCount = 1 }));
        PushFuncData.CurFuncList.Add(info);
    }

    /// <summary>
    /// The field may hold a GameObject or any component. activeSelf reports the object's own switch
    /// even when a parent is hidden.
    /// </summary>
    private static bool On(object target, string field)
    {
        object o = Serialized.Get(target, field);
        return (o as GameObject ?? ((Component)o).gameObject).activeSelf;
    }

    private static List<T> Items<T>(OverlappedGrid grid) where T : class
    {
        // Items the grid has switched off are left out, so the list holds only what the current
        // page shows.
        return grid.Unit.ItemMgr.ItemCache.ItemList.Where(i => i.gameObject.activeSelf).Select(i => i.GetComponent<T>()).ToList();
    }

    private List<T> Cards<T>(string grid) where T : class
    {
        return Items<T>(F<OverlappedGrid>(m_Wnd, grid));
    }

    private static void Open()
    {
        // The synchronous show means the window is fully shown once this returns. A second call
        // while it is open must not add cards twice.
        UIMgr.ShowUISync(UIFlag.ui_mishu);
    }

    /// <summary>
    /// The tip is hidden after reading, so a later check sees only a tip raised after this point.
    /// The Jump test relies on this when it expects no tip for NoJump.
    /// </summary>
    private static string TakeTip()
    {
        string content = Shown<TipsBoxParam>(UIFlag.ui_tipsbox).m_Content;
        UIMgr.HideUI(UIFlag.ui_tipsbox);
        return content;
    }

    /// <summary>
    /// Returns the first daily card after the tab switch and a frame, or null when no daily quest
    /// exists.
    /// </summary>
    private DailyQuestItem OpenDailyCard()
    {
        Open();
        Click(m_Wnd, "OnClickDailyQuest");
        Frame();
        return Cards<DailyQuestItem>(DailyGrid).FirstOrDefault();
    }

    [Fact]
    public void Window_ListsEachTabAndItsCardsJumpOverItOrCloseIt()
    {
        Func("Mall", JumpType.Target_Mall);
        Func("Wedding", JumpType.Target_Wedding);
        Quest(1, 1, JumpType.Target_Lobby);
        Quest(2, 1, side: true);
        Open();
        Assert.Equal(new[] { "Mall Mall!", "Wedding Wedding!" }, Cards<PushFuncItem>(PushGrid).Select(c => Text(c, "m_TitleLbl") + " " + Text(c, "m_Describe")));
        // A repeated open must keep the push tab current and its two cards, not double them.
        Open();
        Assert.True(On(m_Wnd, "m_PushFuncObj") && Cards<PushFuncItem>(PushGrid).Count == 2);
        // A push-card jump opens the mall with ui_mishu as both its parent and its return screen.
        Click(Cards<PushFuncItem>(PushGrid)[0], "OnClickGoToBtn");
        WndData data = UIMgr.GetWndData(UIFlag.ui_mall);
        Assert.True(data.ParentFlag == UIFlag.ui_mishu && data.ReturnFlag == UIFlag.ui_mishu);
        Click(m_Wnd, "OnClickSideQuest");
        Assert.Equal("quest2", Text(Cards<DailyQuestItem>(SideGrid)[0], "m_QuestTitle"));
        Click(m_Wnd, "OnClickDailyQuest");
        // Switching to the daily tab asks the server for activeness data exactly once.
        Assert.Single(Sent<GameMsg_C2S_GetActivenessData>());
        DailyQuestItem card = Cards<DailyQuestItem>(DailyGrid)[0];
        Assert.Equal("quest1", Text(card, "m_QuestTitle"));
        // The lobby is already showing, so jumping there closes ui_mishu and leaves the lobby's
        // parent at None instead of linking it back.
        UIMgr.ShowUISync(UIFlag.ui_lobby);
        Click(card, "OnClickGoToBtn");
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_mishu));
        Assert.Equal(UIFlag.None, UIMgr.GetWndData(UIFlag.ui_lobby).ParentFlag);
    }

    [Fact]
    public void PushFuncCard_IconsJumpButtonAndRewardCells()
    {
        // With jumping disallowed, the mall card keeps its jump button visible but disabled, while
        // the NoJump card hides the button entirely.
        QuestData.CanJump = false;
        Texture2D icon = new Texture2D(16, 16);
        IconLoader.m_IconStore["tex_a"] = icon;
        // Card a has a texture icon already in the icon store. Card b uses a sprite and pays bind
        // money plus two items. Card c names a texture the store lacks.
        Func("a", JumpType.Target_Mall, "tex_a", 100, 50, 501);
        Func("b", JumpType.NoJump, null, 0, 20, 502, 503);
        Func("c", JumpType.Target_Mall, "tex_none");
        Open();
        List<PushFuncItem> cards = Cards<PushFuncItem>(PushGrid);
        // Right after opening, the loading object covers the texture icon; the loaded texture only
        // appears after a frame.
        Assert.True(On(cards[0], "m_LoadingTexture") && !On(cards[0], "m_FuncIconTex"));
        Assert.True(On(cards[1], "m_FuncIconSprite") && F<UISprite>(cards[1], "m_FuncIconSprite").spriteName == "icon_b");
        Assert.True(On(cards[0], "m_JumpBtn") && !F<UIImageButton>(cards[0], "m_JumpBtn").isEnabled && !On(cards[1], "m_JumpBtn"));
        OverlappedGrid rewards = F<OverlappedGrid>(cards[0], "m_RewardOverlapped");
        Assert.Equal(new[] { "Money 100", "MBCoin 50" }, Items<GlobUI_GoodsItem>(rewards).Select(g => g.CoinType + " " + g.Count));
        Click(cards[0], "OnClickNext");
        Assert.Equal(501u, Items<GlobUI_GoodsItem>(rewards).Single().ItemID);
        // Card b has no money, so its first page is the bind-money cell and the first item. That
        // item's coin type reads None.
        Assert.Equal(new[] { "MBCoin", "None" }, Items<GlobUI_GoodsItem>(F<OverlappedGrid>(cards[1], "m_RewardOverlapped")).Select(g => g.CoinType.ToString()));
        Frame();
        Assert.True(!On(cards[0], "m_LoadingTexture") && On(cards[0], "m_FuncIconTex") && F<UITexture>(cards[0], "m_FuncIconTex").mainTexture == icon);
        // With two cards per page, page two holds only card c in the first card object. Its
        // texture is missing, so the icon falls back to m_DefaultTexture.
        F<OverlappedGrid>(m_Wnd, PushGrid).ShowNext();
        Frame();
        Assert.Same(F<Texture>(cards[0], "m_DefaultTexture"), F<UITexture>(cards[0], "m_FuncIconTex").mainTexture);
    }

    [Fact]
    public void QuestCard_ConditionsProgressAndButtonsByState()
    {
        QuestItem q1 = Quest(1, 1);
        // Quest 1 now has two conditions, 3 songs and 2 matches, so the card sums them as 5. With
        // 2 and 1 done the card reads 3/5, and the bar's y scale is 150, three fifths of 250.
        QuestData.m_QuestDocDic[1].Complete.Add(Quest_Complete_Type.Match, new QuestComplete { CompleteType = Quest_Complete_Type.Match, TargetCount = 2 });
        q1.m_CompleteCountDic[Quest_Complete_Type.Music] = 2;
        q1.m_CompleteCountDic[Quest_Complete_Type.Match] = 1;
        Quest(2, 1, JumpType.NoJump);
        // Quest 2 has no jump target, so its card shows no jump button.
        DailyQuestItem card = OpenDailyCard(), card2 = Cards<DailyQuestItem>(DailyGrid)[1];
        Transform bar = F<UISprite>(card, "m_ProgressSpreite").transform;
        Assert.Equal("Play 3 songs, Play 2 matches.", Text(card, "m_Condition"));
        Assert.Equal("Daily 3/5 150", Text(card, "m_QuestType") + " " + Text(card, "m_Progress") + " " + bar.localScale.y);
        Assert.True(On(card, "m_JumpBtn") && !On(card, "m_GetRewardBtn") && !On(card2, "m_JumpBtn"));
        q1.m_CompleteCountDic[Quest_Complete_Type.Music] = 7;
        q1.m_nState = 4;
        // The state response refreshes the existing card in place; the same card reference is
        // checked.
        Receive(GameMsgType.MSG_S2C_GetQuestStateRes);
        // In state 4 the text reads 5/5 even though Match is still at 1, and the claim button
        // replaces the jump button.
        Assert.Equal("5/5 Claim", Text(card, "m_Progress") + " " + Text(card, "m_GetRewardLbl"));
        Assert.True(On(card, "m_GetRewardBtn") && !On(card, "m_JumpBtn"));
        q1.m_nState = 5;
        q1.m_CompleteCountDic.Clear();
        Receive(GameMsgType.MSG_S2C_GetQuestStateRes);
        // Once claimed, the text reads 0/5 from the cleared counts, while the bar is at its full
        // 250.
        Assert.Equal("0/5 Claimed 250", Text(card, "m_Progress") + " " + Text(card, "m_GetRewardLbl") + " " + bar.localScale.y);
    }

    [Fact]
    public void Filter_PicksAKindOrFallsBackToAll()
    {
        Quest(1, 1, kind: EKindType.Dance);
        Quest(2, 1, kind: EKindType.Social);
        Quest(3, 1, kind: EKindType.Collect);
        OpenDailyCard();
        PopListPanel sel = F<PopListPanel>(m_Wnd, "m_dailySelector");
        List<PopListItem> options = F<UIPanel>(sel, "m_popPanel").GetComponentsInChildren<PopListItem>().ToList();
        // The options are "All" followed by each kind that the daily quests use, in quest order.
        Assert.Equal(new[] { "All", "Dance", "Social", "Collect" }, options.Select(o => Text(o, "m_ItemLabel")));
        Assert.True(On(options[0], "m_selectedBg") && !On(options[2], "m_selectedBg") && Text(sel, "m_selectText") == "All");
        // Picking Social, index 2, tells the selector's FSM "OnClick" and leaves only quest 2 on
        // the grid.
        Click(options[2], "OnClickOption");
        Assert.Equal(new[] { "OnClick" }, F<PlayMakerFSM>(sel, "m_playMaker").ReceivedEvents);
        Assert.Equal("Social quest2", Text(sel, "m_selectText") + " " + Text(Cards<DailyQuestItem>(DailyGrid).Single(), "m_QuestTitle"));
        QuestData.m_QuestDic[2].m_nKind = (byte)EKindType.Dance;
        // After a state change the list is rebuilt from all three quests, two pages at two per
        // page, and the selector falls back to index 0, "All".
        Receive(GameMsgType.MSG_S2C_QuestStateChanged);
        Assert.Equal("2 0 All", F<OverlappedGrid>(m_Wnd, DailyGrid).TotalPage + " " + sel.CurIndex + " " + Text(sel, "m_selectText"));
        // The two finish events switch the selector's own panel on and off.
        Click(sel, "OnTanchuFinishEvent");
        Assert.True(F<UIPanel>(sel, "m_SelfPanel").enabled);
        Click(sel, "OnSuojinFinishEvent");
        Assert.False(F<UIPanel>(sel, "m_SelfPanel").enabled);
    }

    [Fact]
    public void Claim_MedalRequestClaimAndResults()
    {
        Quest(1, 4);
        Quest(2, 4);
        // Quest 3 pays money 100, two of item 601 and VIP medal 9. Its three reward cells take two
        // pages.
        Quest(3, 4, JumpType.Target_Mall, EKindType.None, false, new CQuestNumerical { m_ItemType = ItemNumerical_Type.Money, Value = 100 },
            new CQuestItem { ItemID = 601, QuantityRequired = 2 }, new QuestMedalItem { m_MedalId = 9, m_IsVIP = true });
        // The side quest is still covered by the state request that follows a claim.
        Quest(4, 1, side: true);
        OpenDailyCard();
        OverlappedGrid grid = F<OverlappedGrid>(m_Wnd, DailyGrid);
        // Page two of the daily grid starts with quest 3, the third daily quest.
        grid.ShowNext();
        DailyQuestItem card = Items<DailyQuestItem>(grid)[0];
        OverlappedGrid rewards = F<OverlappedGrid>(card, "m_RewardOverlapped");
        // The first next-page click meets medal 9 with no MedalInfo and asks the server for it.
        Click(card, "OnClickNext");
        Assert.Equal(9, Sent<GameMsg_C2S_GetMedalInfo>().Single().m_ListIDs.Single());
        MedalData.m_MedalDic[9] = new MedalInfo { m_nMedalID = 9, m_strName = "Star" };
        Receive(GameMsgType.MSG_S2C_GET_MEDALINFO);
        // The medal answer ends the message wait.
        Assert.False(MsgWaitMgr.IsWaiting);
        // Now the next click shows the page holding only the medal cell, named from the received
        // info.
        Click(card, "OnClickNext");
        Assert.Equal("Star", Text(F<MedalUI_MedalEquipItem>(Items<DailyRewardItem>(rewards).Single(), "m_MedalItem"), "m_NameLabel"));
        Click(card, "OnClickGetReward");
        Assert.Equal(3, Sent<GameMsg_C2S_GetReward>().Single().m_nQuestID);
        // A successful claim keeps the grid on its page and shows the VIP reward window. That
        // window carries the money, the item, medal 9 and reward type 1.
        Receive(new GameMsg_S2C_GetQuestRewardResult { m_nResult = 0 });
        Assert.Equal(1, grid.CurPage);
        RewardWithVipWndParam shown = Shown<RewardWithVipWndParam>(UIFlag.ui_rewardwithvip);
        RewardItemAndMoney reward = shown.m_RewardList.Single();
        Assert.Equal("Quest reward 100 601 9 1", shown.m_strTitle + " " + reward.m_NumericalDic[ItemNumerical_Type.Money] + " " +
            reward.m_ListRewardItems.Single().m_nItemID + " " + reward.m_nMedalID + " " + reward.m_nRewardType);
        // After a claim, the state of every daily and side quest is requested in list order: 1, 2,
        // 3, 4.
        Assert.Equal(new ushort[] { 1, 2, 3, 4 }, Sent<GameMsg_C2S_GetQuestState>().Single().m_QuestIDList);
        Receive(GameMsgType.MSG_S2C_GetQuestStateRes);
        Assert.False(MsgWaitMgr.IsWaiting);
        // A failed claim shows the failure tip and still requests quest states again, making two
        // requests in total.
        Receive(new GameMsg_S2C_GetQuestRewardResult { m_nResult = 2 });
        Assert.Equal("The reward could not be claimed", TakeTip());
        Assert.Equal(2, Sent<GameMsg_C2S_GetQuestState>().Count);
    }

    [Fact]
    public void TabDots_FollowFlagsAndClaimsUntilHidden()
    {
        Quest(1, 4);
        Quest(2, 1, side: true);
        // Quest 1 is claimable, so the daily dot lights from quest state. The side and push dots
        // come from these flags.
        QuestData.HasNewSidePush = PushFuncData.HasNewPush = true;
        Open();
        Open();
        // The push tab is current when the window opens, so its flag and dot are cleared.
        Assert.False(On(m_Wnd, "m_PushPointSprite") || PushFuncData.HasNewPush);
        Assert.True(On(m_Wnd, "m_DailyPointSprite") && On(m_Wnd, "m_SidePointSprite"));
        Click(m_Wnd, "OnClickSideQuest");
        // Opening the side tab clears its flag and dot.
        Assert.False(QuestData.HasNewSidePush || On(m_Wnd, "m_SidePointSprite"));
        PushFuncData.HasNewPush = true;
        // The push dot follows its flag with no message or frame in between.
        Assert.True(On(m_Wnd, "m_PushPointSprite"));
        Click(m_Wnd, "OnClickClose");
        // After closing, the dots keep their last look: push stays on and side stays off despite
        // the flag changes.
        PushFuncData.HasNewPush = false;
        QuestData.HasNewSidePush = true;
        Assert.True(On(m_Wnd, "m_PushPointSprite") && !On(m_Wnd, "m_SidePointSprite"));
    }

    [Fact]
    public void TabDots_FollowQuestMessagesWhileOpen()
    {
        Quest(1, 4);
        Quest(2, 1, side: true);
        Open();
        Assert.True(On(m_Wnd, "m_DailyPointSprite") && !On(m_Wnd, "m_SidePointSprite"));
        // A side quest turning claimable lights the side dot on a state-change message.
        QuestData.m_QuestDic[2].m_nState = 4;
        Receive(GameMsgType.MSG_S2C_QuestStateChanged);
        Assert.True(On(m_Wnd, "m_SidePointSprite"));
        // Claiming the only claimable daily quest clears the daily dot on the state response.
        QuestData.m_QuestDic[1].m_nState = 5;
        Receive(GameMsgType.MSG_S2C_GetQuestStateRes);
        Assert.False(On(m_Wnd, "m_DailyPointSprite"));
    }

    [Fact]
    public void Guide_TabsAndCloseFinishTheirSteps()
    {
        // Starting at sub-step 6, the side click finishes 6 and the daily click finishes 7. The
        // hide-guide broadcast then shows piece 8 and hides piece 6, and the next side click
        // finishes 8.
        NewGuideData.m_NewGuideStep = NewGuideStep.Mishu;
        NewGuideData.m_GuideSubStep = 6;
        Open();
        GameObject[] pieces = F<GameObject[]>(F<NewGuideMgr>(m_Wnd, "m_NewGuideMgr"), "m_MiShuGuides");
        Click(m_Wnd, "OnClickSideQuest");
        Click(m_Wnd, "OnClickDailyQuest");
        Messenger.Broadcast("NewGuide_HideGuideDialog");
        Assert.True(pieces[8].activeSelf && !pieces[6].activeSelf);
        Click(m_Wnd, "OnClickSideQuest");
        // Closing during TheGuideEnds finishes that step's sub-step 1, which is the last message
        // expected.
        NewGuideData.m_NewGuideStep = NewGuideStep.TheGuideEnds;
        NewGuideData.m_GuideSubStep = 1;
        Click(m_Wnd, "OnClickClose");
        Assert.Equal(new[] { "1 6", "1 7", "1 8", "2 1" }, Sent<GameMsg_C2S_FinishGuideStep>().Select(m => m.m_GuideStep + " " + m.m_SubStep));
    }

    [Fact]
    public void Jump_TargetsThatCheckOrRequest()
    {
        GoToTargetControl go = C<GoToTargetControl>(null);
        go.GotoTarget(JumpType.Target_SettingTutorial);
        // The tutorial target opens settings with SettingType.Guide as its parameter.
        Assert.Equal(SettingType.Guide, Shown<object>(UIFlag.ui_allgamesetting));
        UIFlag[] screens = { UIFlag.ui_activity, UIFlag.ui_amusementhall, UIFlag.ui_dancegrouphall, UIFlag.ui_lobby, UIFlag.ui_mall, UIFlag.ui_ranking,
            UIFlag.ui_allgamesetting, UIFlag.ui_signin, UIFlag.ui_vip, UIFlag.ui_weddinghall, UIFlag.ui_welfare, UIFlag.ui_world,
            UIFlag.ui_starshow_mall, UIFlag.ui_specialmall, UIFlag.ui_lanternshop, UIFlag.ui_dancegroupshop };
        JumpType[] screenTargets = { JumpType.Target_Activity, JumpType.Target_Amusement, JumpType.Target_DanceGroup, JumpType.Target_Lobby,
            JumpType.Target_Mall, JumpType.Target_Ranking, JumpType.Target_Setting, JumpType.Target_SignIn, JumpType.Target_VIP, JumpType.Target_Wedding,
            JumpType.Target_Welfare, JumpType.Target_World, JumpType.Target_StarShowMall, JumpType.Target_SpecialMall, JumpType.Target_LanternMall, JumpType.Target_DancGroupMall };
        for (int i = 0; i < screens.Length; i++)
        {
            // Each screen is hidden first, so the jump opens it fresh and its window data reflects
            // this jump alone.
            UIMgr.HideUI(screens[i]);
            go.GotoTarget(screenTargets[i]);
            WndData data = UIMgr.GetWndData(screens[i]);
            Assert.True(data.ParentFlag == UIFlag.ui_mishu && data.ReturnFlag == UIFlag.ui_mishu && data.ExData == null, screenTargets[i].ToString());
        }
        // SevenReward is listed twice. The first run meets no fresher data, and the last meets
        // fresher data whose open flag is still off; both must raise the same tip.
        JumpType[] targets = { JumpType.Target_SevenReward, JumpType.Target_SevenGoal, JumpType.Target_Puzzle, JumpType.Target_MagicArray, JumpType.Target_SevenReward };
        foreach (JumpType target in targets)
        {
            go.GotoTarget(target);
            Assert.Equal("This feature is not open yet", TakeTip());
            AllActivityData.m_FresherRewardDataInfo = new FresherRewardData();
        }
        // With every open flag set, the same three jumps open their windows instead of tipping.
        AllActivityData.m_FresherRewardDataInfo.m_bIsOpen = FresherQuestData.m_bIsOpen = PuzzleData.m_PuzzleOpen = true;
        go.GotoTarget(JumpType.Target_SevenReward);
        go.GotoTarget(JumpType.Target_SevenGoal);
        go.GotoTarget(JumpType.Target_Puzzle);
        Assert.Equal(3, new[] { UIFlag.ui_fresherreward, UIFlag.ui_fresherquest, UIFlag.ui_puzzle }.Count(UIMgr.IsUIShowing));
        go.GotoTarget(JumpType.NoJump);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_tipsbox));
        // The MagicArray jump with its function switched on sends a config request and waits. The
        // magic-array window opens from the sync reply with ui_mishu as its return screen.
        SystemManager.SysMgr.SetFunctionState(FunctionSwitch.MagicArray, true);
        go.GotoTarget(JumpType.Target_MagicArray);
        Assert.True(Sent<GameMsg_C2S_RequestMagicArrayConfig>().Count == 1 && MsgWaitMgr.IsWaiting);
        Receive(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
        // The cat-treasure jump requests the money treasure while IsOpenBindMB is off, and the
        // bind-MB treasure once it is on.
        go.GotoTarget(JumpType.Target_CatTreasure);
        CatTreasureData.IsOpenBindMB = true;
        go.GotoTarget(JumpType.Target_CatTreasure);
        Assert.Equal(new[] { (byte)CatTreasureType.MoneyTreasure, (byte)CatTreasureType.BindMBTreasure }, Sent<GameMsg_C2S_GetCatTreasureInfo>().Select(m => m.m_TreasureType));
        Receive(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc);
        Assert.True(UIMgr.GetWndData(UIFlag.ui_magicarray).ReturnFlag == UIFlag.ui_mishu && UIMgr.GetWndData(UIFlag.ui_cattreasure).ParentFlag == UIFlag.ui_mishu);
        go.GotoTarget(JumpType.Target_StarShow);
        // The StarShow jump sends the headline-info request as the last queued message.
        Assert.Equal(GameMsgType.MSG_C2S_StarShow_GetHeadlineInfo, NetworkMgr.SendQueue.Last().MsgType);
    }

    private ActivenessUI_Controller OpenActiveness(int dayScore)
    {
        ushort index = 0;
        // Tiers are added out of order with indices 0 to 3, so the 30 tier has index 3. The panel
        // shows them sorted by minimum, which makes the 30 tier second.
        foreach (uint min in new uint[] { 50, 10, 100, 30 })
        {
            // Each day tier pays 10 money and 5 bind money, the values checked in the reward
            // window.
            ActivenessData.m_DailyRewardList.Add(new ActivenessRewardInfo { Index = index++, MinActiveness = min, Money = 10, BindMCoin = 5 });
        }
        ActivenessData.DayActiveness = dayScore;
        OpenDailyCard();
        return F<ActivenessUI_Controller>(m_Wnd, "m_ActivenessCtrl");
    }

    private static List<ActivenessReward> Tiers(ActivenessUI_Controller act)
    {
        // Only active tiers are found, and the inactive template is not under this parent.
        return F<GameObject>(act, "m_LsitParents").GetComponentsInChildren<ActivenessReward>().ToList();
    }

    [Fact]
    public void Activeness_PlacesTiersAndBarAndFollowsScoreUpdates()
    {
        ActivenessUI_Controller act = OpenActiveness(25);
        // Each tier's y position is minus four times its minimum, for example 10 at -40 and 100 at
        // -400.
        Assert.Equal(new[] { "10 -40", "30 -120", "50 -200", "100 -400" }, Tiers(act).Select(t => t.RewardInfo.MinActiveness + " " + t.transform.localPosition.y));
        Transform bar = F<UISprite>(act, "m_ProgressSprite").transform;
        GameObject marker = F<GameObject>(act, "m_CurScoreObj");
        // At score 25 the bar is 100 wide on a 480 background. The marker sits at -100, which is
        // m_InitialPos.x of -200 plus that width.
        Assert.Equal("480 100 -100 True", F<UISprite>(act, "m_ProgressBg").transform.localScale.x + " " + bar.localScale.x + " " +
            marker.transform.localPosition.x + " " + marker.activeSelf);
        Assert.Equal(new uint[] { 200, 500 }, F<ActivenessReward[]>(act, "m_WeekRewardItems").Select(w => w.RewardInfo.MinActiveness));
        foreach (int score in new[] { 30, 0, 150 })
        {
            ActivenessData.DayActiveness = score;
            Receive(GameMsgType.MSG_S2C_GetActivenessDataRes);
            // The bar is 120 at score 30, is never below 1 even at 0, and is capped at 480 for
            // 150. The marker hides only at 30, which equals a tier minimum.
            Assert.Equal(score == 30 ? 120f : score == 0 ? 1f : 480f, bar.localScale.x);
            Assert.Equal(score != 30, marker.activeSelf);
        }
        // At 150 every tier is at or below the score, so all show the can-get mark.
        Assert.True(Text(act, "m_DailyActiveness") == "150" && Tiers(act).All(t => On(t, "m_CanGetMark")));
    }

    [Fact]
    public void Activeness_OpensBeforeTheWeeksTiersArrive()
    {
        // No week tiers yet: the panel must still build all four day tiers and leave the week
        // slots without RewardInfo.
        ActivenessData.m_WeekRewardList = null;
        ActivenessUI_Controller act = OpenActiveness(25);
        Assert.Equal(4, Tiers(act).Count);
        Assert.Null(F<ActivenessReward[]>(act, "m_WeekRewardItems")[0].RewardInfo);
    }

    [Fact]
    public void Activeness_ClaimAndItsResultAndReopening()
    {
        ActivenessUI_Controller act = OpenActiveness(35);
        ActivenessReward tier30 = Tiers(act)[1], week1 = F<ActivenessReward[]>(act, "m_WeekRewardItems")[1];
        // At score 35 only the 30 tier is reachable, so clicking the 50 tier sends nothing. The
        // single claim uses index 3 and is not a week claim.
        Click(tier30, "OnClickGetReward");
        Click(Tiers(act)[2], "OnClickGetReward");
        GameMsg_C2S_GetActivenessReward claim = Sent<GameMsg_C2S_GetActivenessReward>().Single();
        Assert.Equal("3 False", claim.m_Index + " " + claim.m_IsWeekReward);
        tier30.RewardInfo.HasReceived = week1.RewardInfo.HasReceived = true;
        tier30.RewardInfo.RewardElemList.Add(new RewardItemElem { m_nItemID = 701, m_nCount = 1 });
        // A response carrying an error shows no reward window.
        Receive(new GameMsg_S2C_GetActivenessRewardRes { Error = "full", Index = 3 });
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_reward));
        Receive(new GameMsg_S2C_GetActivenessRewardRes { Index = 3 });
        RewardWndParam shown = Shown<RewardWndParam>(UIFlag.ui_reward);
        Assert.True(On(tier30, "m_HasGotMark") && shown.m_type == RewardWndType.ActivenessReceiveReward);
        // The reward window carries the title, item 701, gold 10, bind 5 and the tier minimum "30"
        // as reserved data.
        Assert.Equal("Activity reward 701 10 5 30", shown.m_str + " " + shown.m_RewardList.Single().m_nItemID + " " +
            shown.m_MoneyDic[Money_Type.GoldCoin] + " " + shown.m_MoneyDic[Money_Type.MBbind] + " " + shown.m_ReservedData);
        Receive(new GameMsg_S2C_GetActivenessRewardRes { IsWeekReward = true, Index = 1 });
        Assert.True(On(week1, "m_HasGotMark") && Shown<RewardWndParam>(UIFlag.ui_reward).m_ReservedData == "500");
        // Index 9 matches no tier and logs exactly one error.
        Receive(new GameMsg_S2C_GetActivenessRewardRes { Index = 9 });
        Assert.Single(Errors());
        // Leaving and re-entering the daily tab rebuilds four tiers without duplicates and without
        // a new error.
        Click(m_Wnd, "OnClickSideQuest");
        Frame();
        Click(m_Wnd, "OnClickDailyQuest");
        Assert.Equal(4, Tiers(act).Count);
        Assert.Single(Errors());
    }
}

/*
 * Runs the assistant window outside the engine and prints what its tabs list. It fills the static
 * data the window reads: the player, two pushed functions, three daily quests and an empty
 * side-quest list. It then builds the window's object tree by hand and wires each reference by
 * field name through Set. Frames are run between building, showing and the tab click, so the
 * window can react before its grids are read back through Serialized.Get. Last, it prints the
 * types of the messages queued for the server.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.MiShu;
using PrideLor.Client.Logic;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// Plays the engine for the assistant window: builds its objects as its prefab would, gives it the
/// server's data (two new functions, three daily quests), opens it, clicks its daily-quest tab and
/// prints what each tab lists.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CommonLogicData.MainPlayer = new PlayerBase();
        // The window reads this list for its new-function tab. The first card carries a money
        // reward of 50 and the second a reward of 0.
        PushFuncData.CurFuncList = new List<PushFunctionInfo>
        {
            NewFunction("Cat treasure", "Find the cats' hidden treasure.", JumpType.Target_CatTreasure, 50),
            NewFunction("Wedding hall", "Hold your wedding with friends.", JumpType.Target_Wedding, 0),
        };
        // Both lists are set here, before NewQuest runs, because NewQuest appends each id to
        // DailyQuestList. The side list stays empty, so the side-quest tab has no quests to show.
        QuestData.DailyQuestList = new List<ushort>();
        QuestData.SideQuestList = new List<ushort>();
        // The three states (2, 4 and 5) are passed through unchanged. For example, quest 1 needs 3
        // Music completions and has done 1.
        NewQuest(1, "Daily dance", Quest_Complete_Type.Music, 3, 1, 2);
        NewQuest(2, "Daily match", Quest_Complete_Type.Match, 2, 2, 4);
        NewQuest(3, "Check in", Quest_Complete_Type.CheckIn, 1, 1, 5);

        // The window is built before any frame runs, so its scripts wake with their references
        // already set.
        MiShuUI_Control wnd = BuildWindow();
        PlayerLoop.RunFrame();
        // Shows the window only after a frame has passed since it was built.
        UIMgr.ShowUISync(UIFlag.ui_mishu);
        PlayerLoop.RunFrame();
        // Print lists only the cards the grid shows, reading each card's title and description
        // labels.
        Print("New functions", wnd, "m_PushFuncOverlapped", (PushFuncItem card) => Text(card, "m_TitleLbl") + ": " + Text(card, "m_Describe"));

        // The stub SendMessage calls the window's OnClickDailyQuest even if it is private. If no
        // script has that method, it logs an error.
        wnd.gameObject.SendMessage("OnClickDailyQuest");
        PlayerLoop.RunFrame();
        // A card whose reward button is active prints its reward label, and any other card prints
        // Go.
        Print("Daily quests", wnd, "m_DailyQusetOverlapped", (DailyQuestItem card) => Text(card, "m_QuestTitle") + ": " +
            Text(card, "m_Condition") + " " + Text(card, "m_Progress") + (Active(card, "m_GetRewardBtn") ? " [" + Text(card, "m_GetRewardLbl") + "]" : " [Go]"));
        // SendQueue holds the messages queued for the server, and only their types are printed.
        Console.WriteLine("Sent to the server: " + string.Join(", ", NetworkMgr.SendQueue.ConvertAll(msg => msg.MsgType.ToString())));
    }

    private static PushFunctionInfo NewFunction(string name, string synopsis, JumpType jump, int money)
    {
        // The icon type chooses the sprite icon, named icon_func. The jump type is stored as a
        // byte, as the window expects.
        return new PushFunctionInfo
        {
            m_strName = name, m_strSynopsis = synopsis, m_IconType = (byte)PushFuncIconType.EnumPushFuncIconSprite,
            m_strIconName = "icon_func", m_JumpType = (byte)jump, m_completeReward = new RewardItem { m_nMoney = money },
        };
    }

    private static void NewQuest(ushort id, string name, Quest_Complete_Type type, int target, int done, byte state)
    {
        // Every quest is a daily quest whose jump target is the mall. Its progress lives in
        // m_CompleteCountDic, and the target count lives in the separate doc.
        QuestItem quest = new QuestItem { m_nQuestID = id, m_strName = name, m_nType = (byte)EQuestType.EVERYDAY, m_nState = state, m_JumpTarget = (byte)JumpType.Target_Mall };
        quest.m_CompleteCountDic[type] = done;
        CQuestDocNew doc = new CQuestDocNew();
        // The doc holds the target count under the same completion type as the quest's done count,
        // so the two pair up. For quest 2 this gives 2 of 4.
        doc.Complete[type] = new QuestComplete { CompleteType = type, TargetCount = target };
        QuestData.m_QuestDic[id] = quest;
        QuestData.m_QuestDocDic[id] = doc;
        QuestData.DailyQuestList.Add(id);
    }

    /// <summary>
    /// The window as its prefab holds it: the three tabs, each a grid of cards made from a card
    /// prefab. The root stays inactive until its references are set, so it wakes with them.
    /// </summary>
    private static MiShuUI_Control BuildWindow()
    {
        GameObject root = new GameObject("ui_mishu");
        root.SetActive(false);
        MiShuUI_Control wnd = root.AddComponent<MiShuUI_Control>();

        // Card prefabs have no parent and start inactive. Their scripts therefore never wake, and
        // they serve only as templates for the grids.
        GameObject pushCard = Child(null, "PushFuncItem", false);
        pushCard.AddComponent<PushFuncItem>().Set("m_FuncIconTex", Add<UITexture>(pushCard, "Icon")).Set("m_FuncIconSprite", Add<UISprite>(pushCard, "IconSprite"))
            .Set("m_TitleLbl", Add<UILabel>(pushCard, "Title")).Set("m_Describe", Add<UILabel>(pushCard, "Describe"))
            .Set("m_GoToControl", pushCard.AddComponent<GoToTargetControl>()).Set("m_JumpBtn", Add<UIImageButton>(pushCard, "JumpBtn"));

        GameObject questCard = Child(null, "DailyQuestItem", false);
        // The progress child holds both the count label and the bar, and the card also keeps the
        // child itself as m_PregressObj.
        GameObject progress = Child(questCard, "Progress", true);
        questCard.AddComponent<DailyQuestItem>().Set("m_QuestTitle", Add<UILabel>(questCard, "Title")).Set("m_Condition", Add<UILabel>(questCard, "Condition"))
            .Set("m_Progress", Add<UILabel>(progress, "Count")).Set("m_ProgressSpreite", Add<UISprite>(progress, "Bar")).Set("m_PregressObj", progress)
            .Set("m_GetRewardBtn", Child(questCard, "GetRewardBtn", true)).Set("m_GetRewardLbl", Add<UILabel>(questCard, "GetRewardLbl"))
            .Set("m_JumpBtn", Add<UIImageButton>(questCard, "JumpBtn")).Set("m_GoToControl", questCard.AddComponent<GoToTargetControl>());

        GameObject push = Child(root, "PushFunc", true);
        GameObject daily = Child(root, "DailyQuest", true);
        GameObject side = Child(root, "SideQuest", true);
        // The daily and side grids share one quest-card prefab.
        wnd.Set("m_PushFuncObj", push).Set("m_DailyQuestObj", daily).Set("m_SideQuestObj", side)
            .Set("m_PushFuncOverlapped", Grid(push, pushCard)).Set("m_DailyQusetOverlapped", Grid(daily, questCard))
            .Set("m_SideQuestOverlapped", Grid(side, questCard));
        // Activating the root wakes every script below it that is active in the hierarchy. The
        // detached card prefabs are not below it and stay asleep.
        root.SetActive(true);
        return wnd;
    }

    private static OverlappedGrid Grid(GameObject parent, GameObject cardPrefab)
    {
        OverlappedGrid grid = Add<OverlappedGrid>(parent, "Grid");
        // Each grid gets a UISimpleGrid on its own object as its item grid and holds three cards
        // per page.
        return grid.Set("m_ItemPrefab", cardPrefab).Set("m_ItemGrid", grid.gameObject.AddComponent<UISimpleGrid>()).Set("m_PageItemCount", 3);
    }

    private static GameObject Child(GameObject parent, string name, bool active)
    {
        GameObject go = new GameObject(name);
        // The active flag is set before parenting. A child that is active under an inactive root
        // therefore wakes only when the root is activated.
        go.SetActive(active);
        if (parent != null)
        {
            // Passing false keeps the child's local position, rotation and scale as they are.
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    private static T Add<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name, true).AddComponent<T>();
    }

    private static void Print<T>(string tab, MiShuUI_Control wnd, string gridField, Func<T, string> describe) where T : Component
    {
        Console.WriteLine(tab + ":");
        OverlappedGrid grid = (OverlappedGrid)Serialized.Get(wnd, gridField);
        // The card cache can hold cards the grid has hidden, so only cards active in the hierarchy
        // are printed. A card without a component of type T passes null to describe.
        foreach (OverlappedItemBase card in grid.Unit.ItemMgr.ItemCache.ItemList)
        {
            if (card.gameObject.activeInHierarchy)
            {
                Console.WriteLine("  " + describe(card.GetComponent<T>()));
            }
        }
    }

    private static string Text(Component card, string labelField)
    {
        // The field must hold a UILabel, or the cast throws.
        return ((UILabel)Serialized.Get(card, labelField)).text;
    }

    private static bool Active(Component card, string objectField)
    {
        // This reads the object's own flag, not whether its parents are active.
        return ((GameObject)Serialized.Get(card, objectField)).activeSelf;
    }
}

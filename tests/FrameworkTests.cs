/*
 * Each test builds its objects through the EngineTest helpers and drives UIMgr, NetObserver,
 * MsgWaitMgr, SystemTips or OverlappedGrid through their public calls. It then checks the calls,
 * flags, texts or pages that come out. The probe classes below play a window, a grid item and a
 * page handler, and each records what the code under test does to it.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Network;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules every window rests on: showing and closing windows, message dispatch, waits, tips
/// texts and paged grids.
/// </summary>
public class FrameworkTests : EngineTest
{
    /// <summary>
    /// Bound to ui_vip through UIID. Each lifecycle call is recorded, with the show data, before it
    /// is passed on to the base window.
    /// </summary>
    private class ProbeWnd : UIWnd
    {
        public readonly List<string> Calls = new List<string>();

        public override UIFlag UIID
        {
            get { return UIFlag.ui_vip; }
        }

        public override void OnShowWnd(WndData wndData)
        {
            Calls.Add("show " + wndData.ExData);
            base.OnShowWnd(wndData);
        }

        public override void OnRefreshWnd()
        {
            Calls.Add("refresh");
            base.OnRefreshWnd();
        }

        public override void OnHideWnd()
        {
            Calls.Add("hide");
            base.OnHideWnd();
        }
    }

    private class ProbeItem : OverlappedItemBase
    {
        public object Data;

        public override void InitItem(object data)
        {
            Data = data;
        }

        public override void RefreshItem()
        {
        }

        public override void DestroyItem()
        {
        }

        public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
        {
        }
    }

    private class PageLog : IUpdatePageHandler
    {
        public readonly List<string> Pages = new List<string>();

        public void OnUpdatePage(int curPage, int totalPage)
        {
            Pages.Add(curPage + "/" + totalPage);
        }
    }

    [Fact]
    public void UIMgr_ShowsRefreshesAndClosesARegisteredWindow()
    {
        ProbeWnd wnd = NewComponent<ProbeWnd>("wnd");
        // The window starts inactive, so the assertion below shows that ShowUISync is what turns
        // it on.
        wnd.gameObject.SetActive(false);

        UIMgr.ShowUISync(UIFlag.ui_vip, "first");
        Assert.True(wnd.gameObject.activeSelf);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_vip));
        // Showing a window that is already showing is expected to call OnRefreshWnd rather than
        // OnShowWnd again, while still replacing its data with "second".
        UIMgr.ShowUISync(UIFlag.ui_vip, "second");
        Assert.Equal("second", UIMgr.GetWndData(UIFlag.ui_vip).ExData);
        UIMgr.CloseUI(wnd);

        Assert.Equal(new[] { "show first", "refresh", "hide" }, wnd.Calls);
        Assert.False(wnd.gameObject.activeSelf);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_vip));
    }

    [Fact]
    public void UIMgr_RecordsAWindowOutsideTheProgramWithItsData()
    {
        UIMgr.ShowUISync(UIFlag.ui_mall, UIFlag.ui_mishu, "data", UIFlag.ui_world);

        WndData data = UIMgr.GetWndData(UIFlag.ui_mall);
        Assert.Equal("data", data.ExData);
        Assert.Equal(UIFlag.ui_mishu, data.ParentFlag);
        Assert.Equal(UIFlag.ui_world, data.ReturnFlag);
        UIMgr.HideUI(UIFlag.ui_mall);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_mall));
    }

    [Fact]
    public void NetObserver_CallsTheProcessorsOfTheTypeInOrder()
    {
        List<string> calls = new List<string>();
        // Kept in a variable so that the same delegate instance can be handed to
        // RemoveNetMsgProcessor; the inline lambdas could not be removed this way.
        NetMsgProcessor second = msg => calls.Add("second");
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, msg => calls.Add("first"));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, second);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UseItemFailed, msg => calls.Add("other"));

        Receive(GameMsgType.MSG_S2C_RefreshItem);
        NetObserver.RemoveNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, second);
        Receive(GameMsgType.MSG_S2C_RefreshItem);

        // The third entry shows that the removal dropped only second. "other" never appears,
        // because only MSG_S2C_RefreshItem arrives.
        Assert.Equal(new[] { "first", "second", "first" }, calls);
    }

    [Fact]
    public void MsgWaitMgr_EndsTheWaitWhenOneOfItsTypesArrives()
    {
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_UseItemFailed, GameMsgType.MSG_S2C_RefreshItem);
        // A message type outside the waited set leaves the wait in place.
        Receive(GameMsgType.MSG_S2C_CheckInSuc);
        Assert.True(MsgWaitMgr.IsWaiting);
        Receive(GameMsgType.MSG_S2C_RefreshItem);
        Assert.False(MsgWaitMgr.IsWaiting);
    }

    [Fact]
    public void SystemTips_FillsThePlacesFromTheArgumentsAtThosePositions()
    {
        // The strings after null fill the text's places in order. A key with no text comes back
        // unchanged.
        Assert.Equal("3-10", SystemTips.GetTipsContent("All_From_To", null, "3", "10"));
        Assert.Equal("Claimed", SystemTips.GetTipsContent("Quest_HasGetReward"));
        Assert.Equal("No_Such_Key", SystemTips.GetTipsContent("No_Such_Key"));
    }

    [Fact]
    public void OverlappedGrid_PagesItsItemsAndReportsThePage()
    {
        // Created inactive, as the template the grid copies its items from.
        ProbeItem prefab = NewComponent<ProbeItem>("item", null, false);
        OverlappedGrid grid = NewComponent<OverlappedGrid>("grid");
        UISimpleGrid simpleGrid = NewComponent<UISimpleGrid>("cells", grid.gameObject);
        // Two items a page over five items makes three pages, numbered from 0.
        grid.Set("m_ItemPrefab", prefab.gameObject).Set("m_ItemGrid", simpleGrid).Set("m_PageItemCount", 2);
        PageLog log = new PageLog();

        grid.RefreshGrid(new List<int> { 1, 2, 3, 4, 5 }, null, log);
        grid.ShowNext();
        grid.ShowPage(9);
        grid.ShowNext();
        grid.ShowPre();

        // Five navigation calls give four entries. One of ShowPage(9) and the ShowNext after it,
        // which would go past the last page, reports nothing, and ShowPre then steps back to page
        // 1.
        Assert.Equal(new[] { "0/3", "1/3", "2/3", "1/3" }, log.Pages);
        List<object> shown = new List<object>();
        foreach (OverlappedItemBase item in grid.Unit.ItemMgr.ItemCache.ItemList)
        {
            if (item.gameObject.activeSelf)
            {
                shown.Add(((ProbeItem)item).Data);
            }
        }
        // Page 1 holds the third and fourth values. The cache holds only two item objects, so the
        // same items are refilled for each page rather than one being made per value.
        Assert.Equal(new object[] { 3, 4 }, shown);
        Assert.Equal(2, grid.Unit.ItemMgr.ItemCache.ItemList.Count);
    }
}

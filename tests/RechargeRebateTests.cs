/*
 * Drives the recharge rebate window through UIMgr and checks what it draws. The constructor wires
 * a window whose rule list fills a grid with rows of two cells each. Open hides the window, shows
 * it again with a list of tiers, advances a frame and returns the cells of every active row; the
 * small readers below then inspect those cells. Within a test every Open reuses the one window, so
 * a row's cells survive between calls, and cells taken from an earlier call show later refills.
 * Static settings, the main player and message listeners are set only inside the tests that need
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Charge;
using PrideLor.Client.Logic.Reward;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

/// <summary>
/// The recharge rebate window.
/// </summary>
public class RechargeRebateTests : EngineTest
{
    private readonly RechargeRebateUICtrl m_Wnd;
    /// <summary>
    /// The grid the rule list fills; Open reads the rows back from it.
    /// </summary>
    private readonly UISimpleGrid m_Grid;
    /// <summary>
    /// Shown only when the Recharge function switch and the charge setting are both on, as the last
    /// test shows.
    /// </summary>
    private readonly GameObject m_RechargeBtn;
    private readonly Glob_HelpCtrl m_Help;

    public RechargeRebateTests()
    {
        // The row the list clones for each tier is made inactive and carries exactly two cells, so
        // a tier with a third VIP entry has nowhere to show it.
        RechargeRebateUI_RuleItem row = NewComponent<RechargeRebateUI_RuleItem>("row", null, false);
        row.Set("m_RechargeRangeDesLabel", NewComponent<UILabel>("range", row.gameObject))
            .Set("mRechargeItemList", new[] { NewCell(row.gameObject), NewCell(row.gameObject) });

        // The window is wired while still inactive and activated only afterwards, so its
        // components find every field set when they first run; the Frame lets that start-up finish
        // before any test opens it.
        m_Wnd = NewComponent<RechargeRebateUICtrl>("ui_rechargerebate", null, false);
        RechargeRebateUI_RuleItemList list = NewComponent<RechargeRebateUI_RuleItemList>("list", m_Wnd.gameObject);
        m_Grid = NewComponent<UISimpleGrid>("grid", list.gameObject);
        list.Set("m_RuleItemPrefab", row.gameObject).Set("m_SimpleGride", m_Grid);
        m_Help = NewComponent<Glob_HelpCtrl>("help", m_Wnd.gameObject, false);
        m_Help.Set("m_TitleLabel", NewComponent<UILabel>("title", m_Help.gameObject))
            .Set("m_ContentLabel", NewComponent<UILabel>("content", m_Help.gameObject));
        m_RechargeBtn = NewObject("recharge", m_Wnd.gameObject);
        m_Wnd.Set("mHelpCtrl", m_Help).Set("m_RewardRuleList", list).Set("m_RechargeBtn", m_RechargeBtn);
        m_Wnd.gameObject.SetActive(true);
        Frame();
    }

    /// <summary>
    /// One rebate cell: two left and two right VIP digit sprites share a 'nums' parent with the
    /// line, the rebate label has its own 'rebate' parent, and the gift button holds its icon.
    /// PartsShown reads those two parents.
    /// </summary>
    private static RechargeRebateItem NewCell(GameObject parent)
    {
        RechargeRebateItem cell = NewComponent<RechargeRebateItem>("cell", parent);
        GameObject nums = NewObject("nums", cell.gameObject);
        GameObject gift = NewObject("gift", cell.gameObject);
        return cell.Set("mVIPNumLeftSprite", new[] { NewComponent<UISprite>("l0", nums), NewComponent<UISprite>("l1", nums) })
            .Set("mVIPNumRightSprite", new[] { NewComponent<UISprite>("r0", nums), NewComponent<UISprite>("r1", nums) })
            .Set("mLineSprite", NewComponent<UISprite>("line", nums))
            .Set("mRebateMBLabel", NewComponent<UILabel>("mb", NewObject("rebate", cell.gameObject)))
            .Set("mGiftBtn", gift).Set("mGiftSprite", NewComponent<UISprite>("icon", gift));
    }

    /// <summary>
    /// Builds one charge tier; an upper bound of -1 reads as an open-ended range ('500 M coins and
    /// above').
    /// </summary>
    private static ChargeRuleInfo Tier(int lower, int upper, params ChargeRuleVipInfoMsg[] vips)
    {
        return new ChargeRuleInfo { m_nChargeRangeLower = lower, m_nChargeRangeUpper = upper, m_ListVipInfo = new List<ChargeRuleVipInfoMsg>(vips) };
    }

    /// <summary>
    /// Ratio and quota default to zero, which leaves the rebate text empty (third test).
    /// </summary>
    private static ChargeRuleVipInfoMsg Vip(ushort lower, ushort upper, int ratio = 0, int quota = 0)
    {
        return new ChargeRuleVipInfoMsg { m_nVipLevLower = lower, m_nVipLevUpper = upper, m_nBMcoinRatio = ratio, m_nBMcoinQuota = quota };
    }

    /// <summary>Opens the window anew; gives the cells of each row shown.</summary>
    private List<RechargeRebateItem[]> Open(params ChargeRuleInfo[] tiers)
    {
        // Hiding first makes every call run the full show path, even while the window is already
        // open; the Frame lets the grid lay out its rows before they are read.
        UIMgr.HideUI(UIFlag.ui_rechargerebate);
        UIMgr.ShowUISync(UIFlag.ui_rechargerebate, new List<ChargeRuleInfo>(tiers));
        Frame();
        // GetComponentsInChildren skips inactive objects, so only rows shown for a non-null tier
        // come back, in grid order.
        return m_Grid.GetComponentsInChildren<RechargeRebateUI_RuleItem>().Select(r => F<RechargeRebateItem[]>(r, "mRechargeItemList")).ToList();
    }

    private static string Text(RechargeRebateItem cell)
    {
        return F<UILabel>(cell, "mRebateMBLabel").text;
    }

    private static float LineX(RechargeRebateItem cell)
    {
        return F<UISprite>(cell, "mLineSprite").transform.localPosition.x;
    }

    private static bool PartsShown(RechargeRebateItem cell)
    {
        // True only when both the digit and line group and the rebate label group are active; a
        // cell without a VIP entry hides both.
        return F<UISprite>(cell, "mLineSprite").transform.parent.gameObject.activeSelf
            && F<UILabel>(cell, "mRebateMBLabel").transform.parent.gameObject.activeSelf;
    }

    [Fact]
    public void Window_ShowsOneRowPerTierInCellsOfTwo()
    {
        // The null tier between the two is skipped, so two rows result. The first tier's third
        // entry (quota 30) has no cell, and exactly one error is logged during the build. The
        // second row's spare cell hides its parts and its gift button.
        List<RechargeRebateItem[]> rows = Open(Tier(100, 500, Vip(1, 2, 0, 10), Vip(3, 4, 0, 20), Vip(5, 6, 0, 30)), null, Tier(500, -1, Vip(7, 8, 0, 40)));

        Assert.Equal(2, rows.Count);
        RechargeRebateUI_RuleItem[] items = m_Grid.GetComponentsInChildren<RechargeRebateUI_RuleItem>();
        Assert.Equal("Recharge 100-500 M coins", F<UILabel>(items[0], "m_RechargeRangeDesLabel").text);
        Assert.Equal("Recharge 500 M coins and above", F<UILabel>(items[1], "m_RechargeRangeDesLabel").text);
        // With ratio 0 the label holds only the quota.
        Assert.Equal(new[] { "10", "20", "40" }, new[] { Text(rows[0][0]), Text(rows[0][1]), Text(rows[1][0]) });
        Assert.False(PartsShown(rows[1][1]));
        Assert.False(F<GameObject>(rows[1][1], "mGiftBtn").activeSelf);
        Assert.Single(Errors());
    }

    [Fact]
    public void Item_ShowsVipDigitsAndShiftsOncePerItem()
    {
        // VIP 5-12: the lower bound has one digit, so the second left sprite is hidden; the upper
        // bound 12 takes both right sprites, one per digit.
        RechargeRebateItem[] cells = Open(Tier(1, 2, Vip(5, 12), Vip(10, 12)))[0];
        UISprite[] left = F<UISprite[]>(cells[0], "mVIPNumLeftSprite");
        UISprite[] right = F<UISprite[]>(cells[0], "mVIPNumRightSprite");
        Assert.Equal("czfl_5", left[0].spriteName);
        Assert.False(left[1].gameObject.activeSelf);
        Assert.Equal(new[] { "czfl_1", "czfl_2" }, new[] { right[0].spriteName, right[1].spriteName });

        // The cells from the first Open are reused below. Reopening refills the same cells, and a
        // one-entry tier hides the second cell's parts.
        Open(Tier(1, 2, Vip(5, 12)));
        Assert.False(PartsShown(cells[1]));
        Open(Tier(1, 2, Vip(5, 12), Vip(3, 4)));

        // The 5-12 cell has now been filled three times, yet its line and right digits sit at -12:
        // one shift rather than three. The 3-4 cell's line stays at 0.
        Assert.True(PartsShown(cells[1]));
        Assert.Equal(-12f, LineX(cells[0]));
        Assert.Equal(new[] { -12f, -12f }, new[] { right[0].transform.localPosition.x, right[1].transform.localPosition.x });
        Assert.Equal(0f, LineX(cells[1]));
    }

    [Fact]
    public void Item_ShowsBonusTextAndGiftAndOpensTheGiftBySex()
    {
        // Only this entry has IsShowReward set, so only its cell shows the gift button, with an
        // icon named from quality type 3.
        ChargeRuleVipInfoMsg gift = Vip(1, 2, 10, 50);
        gift.IsShowReward = true;
        gift.m_nQualityType = 3;
        List<RechargeRebateItem[]> rows = Open(Tier(1, 2, gift, Vip(3, 4, 0, 50)), Tier(3, 4, Vip(5, 6)));

        // Ratio 10 with quota 50 gives '10% + 50'. Ratio 0 with quota 50 gives '50'. Both zero
        // give an empty label.
        Assert.Equal(new[] { "10% + 50", "50", "" }, new[] { Text(rows[0][0]), Text(rows[0][1]), Text(rows[1][0]) });
        Assert.Equal("libai3", F<UISprite>(rows[0][0], "mGiftSprite").spriteName);
        Assert.True(F<GameObject>(rows[0][0], "mGiftBtn").activeSelf);
        Assert.False(F<GameObject>(rows[0][1], "mGiftBtn").activeSelf);

        // With no main player set, the click opens nothing.
        Click(rows[0][0], "OnGiftClick");
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_reward));
        CommonLogicData.MainPlayer = new PlayerBase();
        CommonLogicData.MainPlayer.RoleAttr.IsBoy = true;
        Click(rows[0][0], "OnGiftClick");
        // The reward window receives the very list object for the player's sex, which is why
        // Assert.Same is used.
        RewardWndParam param = Shown<RewardWndParam>(UIFlag.ui_reward);
        Assert.Equal(RewardWndType.RechargeRebate, param.m_type);
        Assert.Equal("Daily gift", param.m_str);
        Assert.Same(gift.m_MaleItemList, param.m_RewardList);
        CommonLogicData.MainPlayer.RoleAttr.IsBoy = false;
        Click(rows[0][0], "OnGiftClick");
        Assert.Same(gift.m_FemaleItemList, Shown<RewardWndParam>(UIFlag.ui_reward).m_RewardList);
    }

    [Fact]
    public void Window_HelpShowsTheLoadedRulesRechargeHidesCloseReleases()
    {
        // An empty tier list still opens the window. The recharge button stays hidden until both
        // the Recharge function switch and m_bOpenCharge are true.
        Open();
        Assert.False(m_RechargeBtn.activeSelf);
        SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, true);
        PrideLor.Client.Data.Setting.SystemSetting.m_bOpenCharge = false;
        Open();
        Assert.False(m_RechargeBtn.activeSelf);
        PrideLor.Client.Data.Setting.SystemSetting.m_bOpenCharge = true;
        Open();
        Assert.True(m_RechargeBtn.activeSelf);

        Click(m_Wnd, "OnHelpClick");
        Assert.True(m_Help.gameObject.activeSelf);
        Assert.Equal("Recharge rebate rules", F<UILabel>(m_Help, "m_TitleLabel").text);
        Assert.Contains("daily gift", F<UILabel>(m_Help, "m_ContentLabel").text);

        // Recharge calls the Android activity's requestRecharge and hides the window, but the
        // loaded rule text stays.
        Click(m_Wnd, "OnRechargeClickEvent");
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.requestRecharge()", AndroidJavaObject.Calls);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_rechargerebate));
        Assert.NotEmpty(ReChargeRebateMgr.StrRuleData);

        // The listener is added only now, so the count covers just the reopen and the close.
        // Together they send one CHECK_RECHARGE message, after which the rule text is cleared and
        // the window object is inactive.
        int checks = 0;
        Messenger.AddListener("CHECK_RECHARGE", () => checks++);
        Open();
        Click(m_Wnd, "OnCloseRewardRuleClickEvent");
        Assert.Equal(1, checks);
        Assert.Empty(ReChargeRebateMgr.StrRuleData);
        Assert.False(m_Wnd.gameObject.activeSelf);
    }
}

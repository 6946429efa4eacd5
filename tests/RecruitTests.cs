/*
 * Exercises the invite window: its code and invite count, the accumulated and repeating reward
 * lists with their claim buttons, the rule help, and capturing the share picture to a file before
 * handing it to the platform's share call. The constructor builds the window and its sub-panels
 * inactive and lets them start for one frame. It then fills the static RecruitData, the server
 * name and the main player, and opens the window through UIMgr. Tests read the results from
 * labels, from the messages sent and received, and from the calls recorded on AndroidJavaObject,
 * which Calls turns back into argument text.
 */
using System;
using System.IO;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.Capture;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Third;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using UnityEngine;
using Xunit;

/// <summary>
/// The invite window: code, reward lists and claims, rule help, sharing the picture.
/// </summary>
public class RecruitTests : EngineTest
{
    /// <summary>
    /// Name of the extra texture used as the share picture's background; tests compare the loaded
    /// texture with ExtraLoader's texture under this name.
    /// </summary>
    private const string BG = "jihuomahaibao";
    private RecruitUI_Ctrl m_Wnd;
    private RecruitUI_RewardCtrl m_Rewards;
    private Glob_HelpCtrl m_Help;
    private RecruitUI_SharePhotoCtrl m_Photo;

    /// <summary>
    /// Adds a child UILabel named after each listed field and passes it to Set under that name.
    /// Returns the component so the call can be chained.
    /// </summary>
    private static T Labelled<T>(T com, params string[] fields) where T : Component
    {
        foreach (string field in fields)
        {
            com.Set(field, NewComponent<UILabel>(field, com.gameObject));
        }
        return com;
    }

    /// <summary>
    /// Cumulation is twice the level, which produces the row titles: levels 1, 2 and 3 read 'Invite
    /// 2/4/6 friends', and cycle level 5 reads 'Every 10 friends'. Each item id gets a count of 2.
    /// </summary>
    private static BindInvCodeRewardInfo Reward(byte level, RecruitRewardFlag flag, int money, params uint[] items)
    {
        BindInvCodeRewardInfo info = new BindInvCodeRewardInfo { m_nLevel = level, m_nCumulation = level * 2, m_nReceivedFlag = (byte)flag, m_nMoney = money };
        info.m_listItem.AddRange(items.Select(id => new RewardItemElem { m_nItemID = id, m_nCount = 2 }));
        return info;
    }

    /// <summary>The window as its prefab builds it, and the invitation synced.</summary>
    public RecruitTests()
    {
        // The root is built inactive and activated for one frame, so its components start with
        // every field set. It is then deactivated again before ShowUISync opens it.
        GameObject root = NewObject("ui_recruit", null, false);
        m_Wnd = Labelled(root.AddComponent<RecruitUI_Ctrl>(), "m_InvitationCodeLabel", "m_InvitationPeopleLabel");
        m_Rewards = Labelled(NewComponent<RecruitUI_RewardCtrl>("rewards", root), "m_TitleLabel", "m_SubTitleLabel");
        m_Rewards.Set("m_SubTitleObejct", F<UILabel>(m_Rewards, "m_SubTitleLabel").gameObject);
        RecruitUI_RewardItemList list = NewComponent<RecruitUI_RewardItemList>("list", m_Rewards.gameObject);
        GlobUI_GoodsItem goods = NewComponent<GlobUI_GoodsItem>("goods", null, false);
        RecruitUI_RewardItem row = Labelled(NewComponent<RecruitUI_RewardItem>("row", null, false), "m_ItemTitleLabel", "m_RewardBtnLabel");
        row.Set("m_RewardBtn", NewComponent<UIImageButton>("btn", row.gameObject))
            .Set("m_ItemGrid", NewComponent<UISimpleGrid>("items", row.gameObject)).Set("m_ItemPrefab", goods.gameObject);
        list.Set("m_RewardItemGrid", NewComponent<UIGrid>("grid", list.gameObject)).Set("m_RewardItemPrefab", row.gameObject);
        m_Rewards.Set("m_RewardItemList", list);
        m_Help = Labelled(NewComponent<Glob_HelpCtrl>("help", root), "m_TitleLabel", "m_ContentLabel");
        m_Photo = Labelled(NewComponent<RecruitUI_SharePhotoCtrl>("photo", root), "m_NameLabel", "m_AreaLabel", "m_ServerLabel", "m_InvitationCodeLabel");
        Camera cam = NewComponent<Camera>("cam", m_Photo.gameObject);
        // The capture camera is 8 by 4 pixels and serves as both docks of the role area.
        cam.pixelWidth = 8;
        cam.pixelHeight = 4;
        m_Photo.Set("m_BGTexture", NewComponent<UITexture>("bg", m_Photo.gameObject)).Set("m_SharePhotoCamera", cam)
            .Set("m_RoleCameTLDock", cam.transform).Set("m_RoleCamBRDock", cam.transform);
        m_Wnd.Set("m_RewardCtrl", m_Rewards).Set("m_PuzzleHelp", m_Help).Set("m_SharePhotoCtrl", m_Photo);
        root.SetActive(true);
        Frame();
        root.SetActive(false);

        RecruitData.m_strInviteCode = "AB12";
        RecruitData.m_nInvitePeopNum = 3;
        RecruitData.m_strInviteRule = "rule";
        // The three accumulated levels cover each received flag once; the button each one gets is
        // checked in the reward list test.
        RecruitData.m_AcculumateRewardDic[1] = Reward(1, RecruitRewardFlag.HaveReward, 0, 10);
        RecruitData.m_AcculumateRewardDic[2] = Reward(2, RecruitRewardFlag.Recivied, 500, 11);
        RecruitData.m_AcculumateRewardDic[3] = Reward(3, RecruitRewardFlag.UnRecivied, 0);
        RecruitData.m_CycleRewardList[5] = Reward(5, RecruitRewardFlag.Recivied, 0);
        ThirdData.m_ServerName = "S1";
        CommonLogicData.MainPlayer = new PlayerBase();
        CommonLogicData.MainPlayer.RoleAttr.RoleName = "Lily";
        UIMgr.ShowUISync(UIFlag.ui_recruit);
    }

    private string[] Rows(Func<RecruitUI_RewardItem, string> show)
    {
        return m_Rewards.GetComponentsInChildren<RecruitUI_RewardItem>().Select(show).ToArray();
    }

    private static string Button(RecruitUI_RewardItem row)
    {
        // The button label followed by '+' when the button is enabled and '-' when it is not, e.g.
        // 'Claim+'.
        return Text(row, "m_RewardBtnLabel") + (F<UIImageButton>(row, "m_RewardBtn").isEnabled ? "+" : "-");
    }

    /// <summary>The arguments of each call of that method on the platform's activity.</summary>
    private static string[] Calls(string method)
    {
        // Each recorded call is the full Java path followed by its arguments and a closing ')'.
        // Stripping the prefix leaves text such as 'path, text, 1, 0)'.
        string prefix = "com.unity3d.player.UnityPlayer.currentActivity." + method + "(";
        return AndroidJavaObject.Calls.Where(c => c.StartsWith(prefix)).Select(c => c.Substring(prefix.Length)).ToArray();
    }

    [Fact]
    public void Open_ShowsCodeCountAndSharePicture_RuleClickShowsTheHelp()
    {
        // Opening fills the code and invite count at once but leaves the reward, help and photo
        // panels hidden. The photo labels already carry the name, area, server and code.
        Assert.Equal("AB12 3", Text(m_Wnd, "m_InvitationCodeLabel") + " " + Text(m_Wnd, "m_InvitationPeopleLabel"));
        Assert.False(m_Rewards.gameObject.activeSelf || m_Help.gameObject.activeSelf || m_Photo.gameObject.activeSelf);
        Assert.Equal(new[] { "Lily", "Android", "S1", "AB12" }, new[] { "m_NameLabel", "m_AreaLabel", "m_ServerLabel", "m_InvitationCodeLabel" }.Select(f => Text(m_Photo, f)));
        // ReadyShow turns true only after a frame, once the background texture is set and matches
        // ExtraLoader's texture.
        Assert.False(m_Wnd.ReadyShow);
        Frame();
        Texture bg = F<UITexture>(m_Photo, "m_BGTexture").mainTexture;
        Assert.True(m_Wnd.ReadyShow && bg != null && bg == ExtraLoader.GetExtraTexture(BG));

        Click(m_Wnd, "OnInviteRuleClickEvent");
        Assert.True(m_Help.gameObject.activeSelf);
        Assert.Equal("Invitation rules rule", Text(m_Help, "m_TitleLabel") + " " + Text(m_Help, "m_ContentLabel"));

        Click(m_Wnd, "OnCloseClickEvent");
        // With an empty server name, the photo falls back to 'Other server' on the next open.
        ThirdData.m_ServerName = string.Empty;
        UIMgr.ShowUISync(UIFlag.ui_recruit);
        Assert.Equal("Other server", Text(m_Photo, "m_ServerLabel"));
    }

    [Fact]
    public void RewardLists_ShowTitlesGoodsAndTheClaimButtonByFlag()
    {
        // The accumulated list shows one row per level in key order. HaveReward reads 'Claimed'
        // and is disabled, Recivied reads 'Claim' and is enabled, and UnRecivied reads 'Claim' and
        // is disabled.
        Click(m_Wnd, "OnAccumulateClickEvent");

        Assert.True(m_Rewards.gameObject.activeSelf);
        Assert.Equal("Invitation rewards/Friends invited: 3", Text(m_Rewards, "m_TitleLabel") + "/" + Text(m_Rewards, "m_SubTitleLabel"));
        Assert.Equal(new[] { "Invite 2 friends", "Invite 4 friends", "Invite 6 friends" }, Rows(r => Text(r, "m_ItemTitleLabel")));
        Assert.Equal(new[] { "Claimed-", "Claim+", "Claim-" }, Rows(Button));
        // Goods list items first and then money as its coin type, so level 2 gives '11x2
        // Moneyx500'. Level 3 has neither and shows no goods.
        Assert.Equal(new[] { "10x2", "11x2 Moneyx500", "" }, Rows(r => string.Join(" ",
            r.GetComponentsInChildren<GlobUI_GoodsItem>().Select(g => (g.ItemID != 0 ? g.ItemID.ToString() : g.CoinType.ToString()) + "x" + g.Count))));

        // The cycle list uses its own title and hides the subtitle with the invite count.
        m_Rewards.InitRewards(RecruitRewardType.Cycle);
        Assert.Equal("Repeating rewards", Text(m_Rewards, "m_TitleLabel"));
        Assert.False(F<GameObject>(m_Rewards, "m_SubTitleObejct").activeSelf);
        Assert.Equal(new[] { "Every 10 friends invited" }, Rows(r => Text(r, "m_ItemTitleLabel")));
        Click(m_Rewards, "OnClickCloseBtn");
        Assert.False(m_Rewards.gameObject.activeSelf);
    }

    [Fact]
    public void Claim_SendsTypeAndLevel_SuccessRefreshesOnlyThatLevel()
    {
        Click(m_Wnd, "OnAccumulateClickEvent");
        // Only the second row's button is enabled; clicking it sends the list type and that row's
        // level.
        Click(m_Rewards.GetComponentsInChildren<RecruitUI_RewardItem>()[1], "OnRewardClickEvent");

        GameMsg_C2S_GetInvitationInviterReward sent = Assert.Single(Sent<GameMsg_C2S_GetInvitationInviterReward>());
        Assert.Equal((byte)RecruitRewardType.Acclumulate, sent.m_nType);
        Assert.Equal(2, sent.m_nLevel);

        // The flags of both level 2 and level 3 change, but the success message names only level
        // 2. Row 2 turns 'Claimed-', while row 3 keeps its old 'Claim-' instead of showing its new
        // flag.
        RecruitData.m_AcculumateRewardDic[2].m_nReceivedFlag = (byte)RecruitRewardFlag.HaveReward;
        RecruitData.m_AcculumateRewardDic[3].m_nReceivedFlag = (byte)RecruitRewardFlag.Recivied;
        Receive(new GameMsg_S2C_GetInvitationInviterRewardSuc { m_nType = (byte)RecruitRewardType.Acclumulate, m_nLevel = 2 });
        Assert.Equal(new[] { "Claimed-", "Claimed-", "Claim-" }, Rows(Button));
    }

    [Fact]
    public void Share_SavesThePngToastsReleasesAndShares_AFailedWriteSharesNothing()
    {
        // A fresh folder under the temp path, ending with a separator because the file name is
        // appended directly to it.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        CaptureCameraData.m_strSaveFolder = dir;
        // Sharing first shows the loading screen and the photo panel. The capture texture is held
        // here so its destruction can be checked after the frame.
        Click(m_Wnd, "OnClickSina");
        Assert.True(LoadingMgr.IsShowing && m_Photo.gameObject.activeSelf);
        Texture2D capture = RecruitData.m_CurrentCaptureData.m_Texture;
        Frame();

        // The saved file's first eight bytes must match this header.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(dir + "LWTS_Invitation.png").Take(8));
        // The share call gets the saved path, the message with the server and invite code, and two
        // trailing numbers.
        Assert.Equal(dir + "LWTS_Invitation.png, Join me on S1 with my invite code AB12!, 1, 0)", Assert.Single(Calls("sharePhoto")));
        // A destroyed Unity object compares equal to null, so this shows the capture texture was
        // destroyed and the capture data cleared.
        Assert.True(capture == null && RecruitData.m_CurrentCaptureData == null);
        Assert.False(LoadingMgr.IsShowing || m_Photo.gameObject.activeSelf);
        Directory.Delete(dir, true);

        string file = Path.GetTempFileName();
        // A folder path under an existing file cannot be created, so every save below fails.
        CaptureCameraData.m_strSaveFolder = file + Path.DirectorySeparatorChar;
        foreach (string click in new[] { "OnClickQzone", "OnClickWeChat", "OnShareToWeixinClickEvent" })
        {
            Click(m_Wnd, click);
            Frame();
        }
        File.Delete(file);
        string fail = "The picture could not be saved)";
        // After the earlier success toast, each failed save shows the failure text. None of them
        // reaches the share call, whose count stays at one.
        Assert.Equal(new[] { "Picture saved to " + dir + ")", fail, fail, fail }, Calls("showToast"));
        Assert.Single(Calls("sharePhoto"));
    }

    [Fact]
    public void Hide_ReleasesTheBackgroundAndTheCaptureLeft()
    {
        Frame();
        Texture bg = ExtraLoader.GetExtraTexture(BG);
        Assert.NotNull(bg);
        // The capture starts, but the window closes before the frame that would save it.
        Click(m_Wnd, "OnClickSina");
        Texture2D capture = RecruitData.m_CurrentCaptureData.m_Texture;

        Click(m_Wnd, "OnCloseClickEvent");
        // After the frame, the background is cleared from the photo texture and destroyed, and the
        // capture texture is destroyed with its data dropped. Nothing is shared, and the loading
        // screen is gone.
        Frame();
        Assert.Null(F<UITexture>(m_Photo, "m_BGTexture").mainTexture);
        Assert.True(bg == null && capture == null && RecruitData.m_CurrentCaptureData == null);
        Assert.Empty(Calls("sharePhoto"));
        Assert.False(LoadingMgr.IsShowing);
    }
}

/*
 * Builds a main-city window by hand for each test. NewBar makes an inactive world object whose
 * WorldUI_Control holds the bar in one field. Fill adds buttons and plain objects and wires them
 * into the bar's fields by name, and Open activates the world, shows ui_world and runs a frame.
 * Each test then sets the static game data the bars read and triggers a refresh with Reopen, an
 * Init call, a Messenger broadcast or a received message. It checks which buttons, marks and
 * windows end up active, looking them up through m_Ctrl and m_Obj by the names given to Fill.
 */
using System;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Logic.CatTreasure;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.LoveFund;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.MagicArray;
using PrideLor.Client.Logic.Mail;
using PrideLor.Client.Logic.OneYuan;
using PrideLor.Client.Logic.Puzzle;
using PrideLor.Client.Logic.Signin;
using PrideLor.Client.Logic.StarShow;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.VIP;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Charge;
using PrideLor.Client.Network.LoveFund;
using PrideLor.Client.Network.MagicArray;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

/// <summary>
/// The main-city bars: platform buttons, activity icons and the shortcut bar.
/// </summary>
public class MainCityTests : EngineTest
{
	/// <summary>
	/// Buttons by the name given to Fill, without the m_ prefix and Ctrl suffix.
	/// </summary>
	private readonly Dictionary<string, ShowEffectControl> m_Ctrl = new Dictionary<string, ShowEffectControl>();
	private readonly Dictionary<string, GameObject> m_Obj = new Dictionary<string, GameObject>();
	/// <summary>
	/// SystemManager.SysMgr is one shared object, so switches set here carry into everything the
	/// bars read.
	/// </summary>
	private readonly SystemManager m_Sys = SystemManager.SysMgr;
	private GameObject m_World;

	/// <summary>The bar's object in a new main-city window holding it in that field, inactive until Open.</summary>
	private T NewBar<T>(string field) where T : MonoBehaviour
	{
		// Inactive, so no script on the window runs before the test has finished wiring its fields
		// and calls Open.
		m_World = NewObject("world", null, false);
		T bar = NewComponent<T>("bar", m_World);
		m_World.AddComponent<WorldUI_Control>().Set(field, bar);
		return bar;
	}

	/// <summary>The window is loaded, then shown, which starts its bars.</summary>
	private T Open<T>(T bar) where T : Component
	{
		// The world is activated before the window is shown, and a frame follows so the bar's
		// Start can run under the player loop.
		m_World.SetActive(true);
		UIMgr.ShowUISync(UIFlag.ui_world);
		Frame();
		return bar;
	}

	private static void Reopen()
	{
		// Hiding and then showing again makes the window go through its show path anew, so the
		// bars re-read the data the test has just changed.
		UIMgr.HideUI(UIFlag.ui_world);
		UIMgr.ShowUISync(UIFlag.ui_world);
	}

	/// <summary>Buttons (m_<name>Ctrl, marks under their content) in a grid, and plain objects, set by field name.</summary>
	private UIGrid Fill(Component bar, string[] ctrls, params string[] objects)
	{
		UIGrid grid = NewComponent<UIGrid>("grid", bar.gameObject);
		bar.Set("m_BelongWnd", m_World.GetComponent<WorldUI_Control>());
		foreach (string name in ctrls)
		{
			GameObject go = NewObject(name, grid.gameObject);
			// OneYuanEffect alone gets the ShowEffectControl_oneyuan subclass; every other button
			// gets the plain control.
			ShowEffectControl ctrl = name == "OneYuanEffect" ? go.AddComponent<ShowEffectControl_oneyuan>() : go.AddComponent<ShowEffectControl>();
			GameObject child = NewObject("child", go);
			// m_ChildObj stays active, while the red point, particle and new-sprite marks start
			// inactive under it.
			ctrl.Set("m_ChildObj", child).Set("m_RedPoint", NewObject("red", child, false)).Set("m_Particle", NewObject("fx", child, false)).Set("m_NewSprite", NewObject("new", child, false));
			// The field name is built as m_<name>Ctrl; for example, "Vip" fills m_VipCtrl.
			bar.Set("m_" + name + "Ctrl", m_Ctrl[name] = ctrl);
		}
		foreach (string name in objects)
		{
			bar.Set("m_" + name, m_Obj[name] = NewObject(name, bar.gameObject));
		}
		return grid;
	}

	/// <summary>Whether a mark of a button is seen.</summary>
	private bool On(string ctrl, string mark = "RedPoint")
	{
		// activeInHierarchy counts a mark as seen only while the button, its child object and the
		// mark are all active, so a hidden button hides its marks too.
		return ((GameObject)Serialized.Get(m_Ctrl[ctrl], "m_" + mark)).activeInHierarchy;
	}

	private static void OverCity(UIFlag flag)
	{
		// A window opened over the city is one recorded with ui_world as its parent.
		Assert.Equal(UIFlag.ui_world, UIMgr.GetWndData(flag).ParentFlag);
	}

	private bool Is(string obj)
	{
		return m_Obj[obj].activeSelf;
	}

	private bool Shows(string ctrl)
	{
		return m_Ctrl[ctrl].gameObject.activeSelf;
	}

	private WorldUI_MainCut NewMainCut()
	{
		WorldUI_MainCut bar = NewBar<WorldUI_MainCut>("m_MainCut");
		UIGrid grid = Fill(bar, new[] { "FresherReward", "FresherQuest", "OnlineReward", "Vip", "Mail", "Signin" }, "OnLineNotYet", "OnLineTimeUp");
		bar.Set("m_AniCtrlsGrid", grid).Set("m_RemainTime", NewComponent<UILabel>("time", bar.gameObject));
		// A blank VIP record is set before opening, so the first refresh has one to read.
		VIPData.Instance.VIPInfo = new CVIPInfo();
		return Open(bar);
	}

	/// <summary>Every switch on but HideForIos, every function unlocked.</summary>
	private WorldUI_ShortCut NewShortCut()
	{
		WorldUI_ShortCut bar = NewBar<WorldUI_ShortCut>("m_ShortCut");
		UIGrid grid = Fill(bar, new[] { "MagicArrayEffect", "StarShowEffect", "ActivityEffect", "WelfareEffect", "PuzzleEffect", "CatTreasureEffect", "RechargeEffect", "OneYuanEffect", "CumulativeRecharge", "CumulativeSpend", "DailyRechargeSpend", "ExchangeItem", "LoveFund" },
			"RechargeTipObj", "FirstRecharge", "Recharge", "TipObject", "TipObjectParent", "Contract", "Stretch", "ContentObj", "ToggleForeground");
		UIImageButton btn = NewComponent<UIImageButton>("recharge", bar.gameObject);
		btn.target = btn.gameObject.AddComponent<UISprite>();
		SelectLabel label = NewComponent<SelectLabel>("label", bar.gameObject);
		label.Set("m_Label", label.gameObject.AddComponent<UILabel>()).Set("m_TipsKeys", new[] { "DailyRechargeSpend_Recharge", "DailyRechargeSpend_Spend", "DailyRechargeSpend_Both" });
		bar.Set("m_HorizontalGrid", grid).Set("m_RechargeBtn", btn).Set("m_RecharegeSpendLabel", label);
		CommonLogicData.MainPlayer = new PlayerBase();
		// Every switch is set explicitly, so no state left in the shared SystemManager decides
		// what shows.
		foreach (FunctionSwitch f in Enum.GetValues(typeof(FunctionSwitch)))
		{
			m_Sys.SetFunctionState(f, f != FunctionSwitch.HideForIos);
		}
		NewGuideData.m_UnlockedFuncs.UnionWith((UnlockFuncType[])Enum.GetValues(typeof(UnlockFuncType)));
		return Open(bar);
	}

	private static void AddActivity(ActivityType type, int canGet = 0, bool read = true)
	{
		// The activity type is stored as a byte, matching m_ActType in the activity-center
		// parameter.
		AllActivityData.m_AllActList.Add(new AllActivityInfo { m_ActivityType = (byte)type, m_CanGetNum = canGet, m_hasRead = read });
	}

	private static void PendUnlockShow(UnlockFuncType func)
	{
		// Replaces any earlier pending show, so exactly one function is waiting for its unlock
		// show.
		NewGuideData.UnlockInfo = new UnlockShowInfo();
		NewGuideData.UnlockInfo.m_FunctionID.Add((uint)func);
	}

	[Fact]
	public void PlatformButtons_HideSupportBySwitch_SendClicks()
	{
		WorldUI_Control_TW bar = NewBar<WorldUI_Control_TW>("m_ControlTW");
		UIImageButton service = NewComponent<UIImageButton>("service", bar.gameObject);
		bar.Set("m_BtnServiceCenter", service);
		Open(bar);
		Assert.True(service.gameObject.activeSelf);
		// The switch alone changes nothing until the window is shown again.
		m_Sys.SetFunctionState(FunctionSwitch.HideForIos, true);
		Reopen();
		Assert.False(service.gameObject.activeSelf);

		// The handle GetStatic gives is named after the Java class plus the field, so every call
		// is recorded against this prefix.
		string call = "com.unity3d.player.UnityPlayer.currentActivity.sendPlatformMessage(";
		foreach (string click in new[] { "InviteFriend", "UserBind", "ServiceCenter", "NewMatch", "Note" })
		{
			Click(bar, "OnClick_" + click);
		}
		// Each click sends one number, 1 to 5, in the order the buttons were clicked.
		Assert.Equal(new[] { call + "1)", call + "2)", call + "3)", call + "4)", call + "5)" }, AndroidJavaObject.Calls);
	}

	[Fact]
	public void MainCut_VipMailSigninDots_ClickOpensOverCity()
	{
		WorldUI_MainCut bar = NewMainCut();
		VIPData.Instance.VIPInfo = new CVIPInfo { m_bValid = true, m_bCanGetGrowth = true };
		MailData.NewMailCount = 2;
		SigninData.m_bTodaySigned = true;
		Reopen();
		// A valid VIP that can collect growth, and two new mails, light their red points. Having
		// signed in today leaves Signin without one.
		Assert.True(On("Vip") && On("Mail"));
		Assert.False(On("Signin"));

		VIPData.Instance.VIPInfo.m_bValid = false;
		Messenger.Broadcast("FIRST_OPEN_VIP");
		Assert.False(On("Vip"));
		// With no VIP record, the reward message is expected to log exactly one error rather than
		// throw.
		VIPData.Instance.VIPInfo = null;
		Receive(GameMsgType.MSG_S2C_GetVIPExpRewardSuc);
		Assert.Single(Errors());

		MailData.NewMailCount = 0;
		Receive(GameMsgType.MSG_S2C_ReceiveNewMail);
		Assert.False(On("Mail"));
		Click(bar, "OnClickMailBtn");
		OverCity(UIFlag.ui_mail);
		Click(bar, "OnClickChatBtn");
		OverCity(UIFlag.ui_chat);
	}

	[Fact]
	public void MainCut_SevenDayIcons_ReopenAfterUnlockShow()
	{
		WorldUI_MainCut bar = NewMainCut();
		AllActivityData.m_FresherRewardDataInfo = new FresherRewardData { m_bIsOpen = true };
		AllActivityData.m_FresherRewardDataInfo.m_RewardStates.Add(FresherRewardState.UnReceived);
		FresherQuestData.m_bIsOpen = true;
		FresherQuestData.m_UnAwardCount = 1;
		NewGuideData.m_UnlockedFuncs.Add(UnlockFuncType.FresherReward);
		bar.InitMainCut();
		// One unreceived reward lights FresherReward. FresherQuest stays hidden while its function
		// is locked, even though it is open with an unclaimed reward.
		Assert.True(Shows("FresherReward") && On("FresherReward"));
		Assert.False(Shows("FresherQuest"));

		NewGuideData.m_UnlockedFuncs.Add(UnlockFuncType.FresherQuest);
		PendUnlockShow(UnlockFuncType.FresherQuest);
		AllActivityData.m_FresherRewardDataInfo.m_bIsOpen = false;
		Messenger.Broadcast("WORLD_ZONE_CHANGE_BEFORE_ANIMATION");
		Assert.True(Shows("FresherQuest"));
		// While the unlock show for FresherQuest is pending, its button appears without a red
		// point. FresherReward is gone because it was closed.
		Assert.False(Shows("FresherReward") || On("FresherQuest"));
		// The red point of a newly unlocked button is expected to appear only when the finish-show
		// broadcast names that function.
		Messenger<uint>.Broadcast("UNLOCK_FUNCTION_FINISHSHOW", (uint)UnlockFuncType.FresherQuest);
		Assert.True(On("FresherQuest"));

		FresherQuestData.m_UnAwardCount = 0;
		Receive(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc);
		Assert.False(On("FresherQuest"));
	}

	[Fact]
	public void MainCut_OnlineCountdown_ThenTimeUp()
	{
		WorldUI_MainCut bar = NewMainCut();
		UILabel time = (UILabel)Serialized.Get(bar, "m_RemainTime");
		// 86400 + 3 × 3600 + 5 × 60 + 9 = 97509 seconds, which is 27 hours, 5 minutes and 9
		// seconds. The label shows "27:05:09", with hours not wrapped at 24.
		AllActivityData.m_OnLineTimeInfo = new OnLineTimeInfo { m_ActivityOpen = true, m_CurIndex = 1, m_CurTimeRemain = 86400 + 3 * 3600 + 5 * 60 + 9 };
		NewGuideData.m_UnlockedFuncs.Add(UnlockFuncType.OnlineTime);
		bar.InitMainCut();
		Assert.True(Shows("OnlineReward") && Is("OnLineNotYet"));
		// This brings frameCount to a value with frameCount % 15 equal to 14. For example, at 7 it
		// runs 7 frames to 14. The label is expected to stay empty until the next frame reaches a
		// multiple of 15.
		Frame(14 - Time.frameCount % 15);
		Assert.Equal("", time.text);
		Frame();
		Assert.Equal("27:05:09", time.text);

		AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain = 0;
		// Fifteen frames cover one full update cycle, so the zero remainder is picked up whatever
		// the phase.
		Frame(15);
		Assert.True(Is("OnLineTimeUp") && On("OnlineReward"));
		Assert.False(Is("OnLineNotYet"));

		AllActivityData.m_OnLineTimeInfo.m_CurIndex = 0;
		Receive(GameMsgType.MSG_S2C_GetOnlineRewardSuc);
		Assert.False(Shows("OnlineReward"));
	}

	[Fact]
	public void ShortCut_Buttons_RedPoints_SharedTip()
	{
		WorldUI_ShortCut bar = NewShortCut();
		AddActivity(ActivityType.Activity_ChargeReward, 1, false);
		AddActivity(ActivityType.Activity_ItemReward);
		PuzzleData.m_PuzzleOpen = true;
		PuzzleInfo puzzle = new PuzzleInfo();
		puzzle.m_NormalItem.m_nItemID = 7;
		puzzle.m_NormalItem.m_nCount = 3;
		PuzzleData.m_PuzzleList.Add(puzzle);
		// The player owns 3 of item 7, exactly the 3 the puzzle needs, which lights its red point.
		CommonLogicData.MainPlayer.RoleItem.m_ItemList.Add(new CEquipItem { m_ItemInfo = new CItemInfo { m_nType = 7 }, m_nCount = 3 });
		MagicArrayData.m_FreeCallCount = 2;
		WalfareFactory.m_WelfareDic[EWelfareType.MonthCard] = new WelfareInfo { m_bOpening = true, m_bCanGet = true };
		OneYuanData.m_bIsOpen = true;
		LoveFundData.IsPlatformOpen = true;
		LoveFundData.CurInvestState = FundInvestState.HasInvestReward;
		Reopen();
		foreach (string ctrl in new[] { "MagicArrayEffect", "ActivityEffect", "WelfareEffect", "PuzzleEffect", "OneYuanEffect", "CumulativeRecharge", "LoveFund" })
		{
			// The control name is passed as the message, so a failure shows which button broke.
			Assert.True(Shows(ctrl) && On(ctrl), ctrl);
		}
		Assert.True(Shows("StarShowEffect") && Shows("CatTreasureEffect") && Shows("ExchangeItem") && Is("TipObject"));
		// The read ItemReward activity shows ExchangeItem without a red point, and no SpendReward
		// activity means CumulativeSpend stays hidden.
		Assert.False(Shows("CumulativeSpend") || On("ExchangeItem") || On("CatTreasureEffect"));

		AllActivityData.m_AllActList[0].m_hasRead = true;
		puzzle.m_CompleteTime = 1;
		MagicArrayData.m_FreeCallCount = 0;
		m_Sys.SetFunctionState(FunctionSwitch.StarShow, false);
		m_Sys.SetFunctionState(FunctionSwitch.HideForIos, true);
		NewGuideData.m_UnlockedFuncs.Remove(UnlockFuncType.CatTreasure);
		PendUnlockShow(UnlockFuncType.MagicArray);
		bar.InitShortCut();
		Assert.False(Shows("StarShowEffect") || Shows("WelfareEffect") || Shows("CatTreasureEffect"));
		// The pending unlock show for MagicArray hides the button's child object, and with it
		// every mark, until the finish-show broadcast.
		Assert.False(Is("TipObject") || On("PuzzleEffect") || On("MagicArrayEffect", "ChildObj"));
		Messenger<uint>.Broadcast("UNLOCK_FUNCTION_FINISHSHOW", (uint)UnlockFuncType.MagicArray);
		Assert.True(On("MagicArrayEffect", "ChildObj"));
		MagicArrayData.m_FreeCallCount = 1;
		Receive(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray);
		Assert.True(On("MagicArrayEffect"));
		OneYuanData.SetRead();
		Receive(GameMsgType.MSG_S2C_UnitaryBuyStatus);
		// Marking one-yuan as read clears its red point on the next status message.
		Assert.False(On("OneYuanEffect"));
	}

	[Fact]
	public void ShortCut_Clicks_ActivityCenterOnlyIfListed()
	{
		WorldUI_ShortCut bar = NewShortCut();
		Click(bar, "OnClickOneYuanBtn");
		OverCity(UIFlag.ui_oneyuan);
		Assert.True(OneYuanData.HasRead());

		Click(bar, "OnClickExchangeItemBtn");
		// The exchange-item click opens the activity center only when an activity of its type is
		// listed. The spend activity added next lets the cumulative-spend click open it.
		Assert.False(UIMgr.IsUIShowing(UIFlag.ui_activitycenter));
		AddActivity(ActivityType.Activity_SpendReward);
		Click(bar, "OnClickCumulativeSpendBtn");
		Assert.Equal((byte)ActivityType.Activity_SpendReward, Shown<ActCenWndParam>(UIFlag.ui_activitycenter).m_ActType);
	}

	[Fact]
	public void ShortCut_RechargeSprites_TipAfterADay()
	{
		WorldUI_ShortCut bar = NewShortCut();
		UIImageButton btn = (UIImageButton)Serialized.Get(bar, "m_RechargeBtn");
		m_Sys.m_FirstRechargeOpen = true;
		// The first recharge is not yet done, so every sprite of the button shows the
		// first-recharge image and its tip stays hidden.
		PlayerSetting.LastRechargeClickTime = DateTime.Today.AddHours(-14);
		Messenger.Broadcast("CHECK_RECHARGE");
		Assert.Equal(new[] { "t_shouchong", "t_shouchong", "t_shouchong", "t_shouchong" }, new[] { btn.target.spriteName, btn.normalSprite, btn.hoverSprite, btn.pressedSprite });
		Assert.True(Is("FirstRecharge"));
		Assert.False(Is("Recharge") || Is("RechargeTipObj"));

		CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge = true;
		// Once the first recharge is done and the last click lies a full day back, the button
		// switches to the plain recharge images and shows its tip.
		PlayerSetting.LastRechargeClickTime = DateTime.Today.AddHours(-24);
		Receive(GameMsgType.MSG_S2C_FinishedFirstPayment);
		Assert.Equal(new[] { "t_chongzhi", "t_chongzhi" }, new[] { btn.target.spriteName, btn.pressedSprite });
		Assert.True(Is("Recharge") && Is("RechargeTipObj"));

		m_Sys.SetFunctionState(FunctionSwitch.Recharge, false);
		Receive(GameMsgType.MSG_S2C_FirstPaymentStateChange);
		// Switching recharge off hides the whole button on the next first-payment message.
		Assert.False(btn.gameObject.activeSelf);
	}

	[Fact]
	public void ShortCut_ParticlePrecedence()
	{
		WorldUI_ShortCut bar = NewShortCut();
		m_Sys.m_FirstRechargeOpen = true;
		OneYuanData.m_bIsOpen = true;
		AddActivity(ActivityType.Activity_ChargeReward);
		AddActivity(ActivityType.Activity_SpendReward);
		AddActivity(ActivityType.Activity_ExpenseAndRecharge, 0, false);
		bar.InitShortCut();
		// While the first recharge is open and not done, the recharge particle is on and the
		// cumulative-recharge particle is off.
		Assert.True(On("RechargeEffect", "Particle") && On("OneYuanEffect", "Particle"));
		Assert.False(On("CumulativeRecharge", "Particle") || Shows("DailyRechargeSpend"));

		CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge = true;
		bar.InitShortCut();
		Assert.False(On("RechargeEffect", "Particle") || Shows("DailyRechargeSpend"));
		// After the first recharge, the particle moves from the recharge button to the cumulative
		// buttons.
		Assert.True(On("CumulativeRecharge", "Particle") && On("CumulativeSpend", "Particle"));

		// Removes the SpendReward activity added second. With it gone and the award type Spend,
		// DailyRechargeSpend shows, and its label takes the spend text.
		AllActivityData.m_AllActList.RemoveAt(1);
		AllActivityData.m_ExpenseAndRechargeDay.m_AwardType = AwardType.Spend;
		bar.InitShortCut();
		Assert.True(Shows("DailyRechargeSpend") && On("DailyRechargeSpend", "Particle") && On("DailyRechargeSpend"));
		Assert.Equal("Daily spend", bar.GetComponentsInChildren<UILabel>()[0].text);
	}

	[Fact]
	public void ShortCut_MagicArray_RequestThenWindowOrTip()
	{
		WorldUI_ShortCut bar = NewShortCut();
		Click(bar, "OnClickMagicArrayBtn");
		// The click only sends a config request and starts a wait. Whether the window or a tip
		// follows depends on the answer.
		Assert.Single(Sent<GameMsg_C2S_RequestMagicArrayConfig>());
		Assert.True(MsgWaitMgr.IsWaiting);
		Receive(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
		Assert.Equal("The magic array is not open now", Shown<TipsBoxParam>(UIFlag.ui_tipsbox).m_Content);
		Assert.False(UIMgr.IsUIShowing(UIFlag.ui_magicarray));
		MagicArrayData.IsOpen = true;
		Receive(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
		OverCity(UIFlag.ui_magicarray);

		m_Sys.SetFunctionState(FunctionSwitch.MagicArray, false);
		Click(bar, "OnClickMagicArrayBtn");
		// Still one request, so with the switch off the click sends nothing.
		Assert.Single(Sent<GameMsg_C2S_RequestMagicArrayConfig>());
	}

	[Fact]
	public void ShortCut_CatTreasureStarShow_ClearNewMarksOnce()
	{
		WorldUI_ShortCut bar = NewShortCut();
		PlayerSetting.FunctionIsNewDic[(byte)FunctionType.CatTreasure] = true;
		PlayerSetting.FunctionIsNewDic[(byte)FunctionType.StarShow] = true;
		bar.InitShortCut();
		Assert.True(On("CatTreasureEffect", "NewSprite") && On("StarShowEffect", "NewSprite"));

		CatTreasureData.IsOpenBindMB = true;
		Click(bar, "OnClickCatTreasure");
		Assert.Equal((byte)CatTreasureType.BindMBTreasure, Sent<GameMsg_C2S_GetCatTreasureInfo>()[0].m_TreasureType);
		StarShowData.CurGuideStep = StarShowGuideStep.EnterStarShow;
		Click(bar, "OnClickStarShow");
		Assert.Equal(StarShowGuideStep.End, StarShowData.CurGuideStep);
		Assert.Contains(NetworkMgr.SendQueue, m => m.MsgType == GameMsgType.MSG_C2S_StarShow_GetHeadlineInfo);
		// Each answer arrives twice. The single close-new-point message per function shows that
		// each new mark is cleared only once.
		for (int i = 0; i < 2; i++)
		{
			Receive(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc);
			Receive(GameMsgType.MSG_S2C_StarShow_GetHeadlineInfoRes);
		}
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_cattreasure));
		Assert.Equal(new[] { (byte)FunctionType.CatTreasure, (byte)FunctionType.StarShow }, Sent<GameMSG_C2S_CloseNewFuntionPoint>().ConvertAll(m => m.m_FunctionType));
		Assert.DoesNotContain(true, PlayerSetting.FunctionIsNewDic.Values);

		StarShowData.HasTips = true;
		// No refresh or frame runs between these lines, so setting HasTips alone is expected to
		// turn the particle on.
		Assert.True(On("StarShowEffect", "Particle"));
	}

	[Fact]
	public void ShortCut_LoveFund_OpensOnAnswerToClick()
	{
		WorldUI_ShortCut bar = NewShortCut();
		Receive(GameMsgType.MSG_S2C_InvestorReceiveStateResult);
		// An answer that no click asked for opens no window.
		Assert.False(UIMgr.IsUIShowing(UIFlag.ui_lovefund));
		for (int i = 0; i < 2; i++)
		{
			Click(bar, "OnClickLoveFund");
			Receive(GameMsgType.MSG_S2C_InvestorReceiveStateResult);
			OverCity(UIFlag.ui_lovefund);
			UIMgr.HideUI(UIFlag.ui_lovefund);
		}
		// Each of the two clicks sends its own request, yet the change-invest message goes out
		// only once.
		Assert.Equal(2, NetworkMgr.SendQueue.FindAll(m => m.MsgType == GameMsgType.MSG_C2S_GetInvestorReceiveState).Count);
		Assert.Single(Sent<GameMsg_C2S_ChangeInvestNew>());
		Assert.True(LoveFundData.IsNewFund);
	}

	[Fact]
	public void ShortCut_RechargeClick()
	{
		WorldUI_ShortCut bar = NewShortCut();
		Click(bar, "OnClickRecharge");
		Assert.Equal("Recharging is not open now", Shown<TipsBoxParam>(UIFlag.ui_tipsbox).m_Content);
		// A refused click leaves the click time unset.
		Assert.Equal(default(DateTime), PlayerSetting.LastRechargeClickTime);

		m_Sys.m_RechargeOpen = true;
		m_Sys.m_FirstRechargeOpen = true;
		Click(bar, "OnClickRecharge");
		OverCity(UIFlag.ui_firstrecharge);
		Assert.NotEqual(default(DateTime), PlayerSetting.LastRechargeClickTime);

		CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge = true;
		VIPData.HasShowRules = true;
		Click(bar, "OnClickRecharge");
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_vipactivetips));
		Assert.Equal(VIPTipsType.VipRechange, VIPData.m_VipTipsType);
		// With a VIP record that is not valid, the click shows the VIP tips window and sends no
		// reward-enable message. A valid VIP sends one.
		Assert.Empty(Sent<GameMsg_C2S_RechargeRewardEnable>());

		VIPData.Instance.VIPInfo = new CVIPInfo { m_bValid = true };
		Click(bar, "OnClickRecharge");
		Assert.Single(Sent<GameMsg_C2S_RechargeRewardEnable>());
	}

	[Fact]
	public void ShortCut_MenuFoldsAndUnfolds()
	{
		WorldUI_ShortCut bar = NewShortCut();
		GameObject content = m_Obj["ContentObj"];
		bar.InitShortCut();
		Click(bar, "OnClickMenu");
		Assert.True(content.activeSelf && Is("Stretch"));
		Assert.False(Is("Contract"));
		Frame();
		// Folding shows the content during the first click and turns it off after one frame,
		// shrunk to 0.1 at (-10, -18).
		Assert.False(content.activeSelf);
		Assert.Equal(new Vector3(0.1f, 0.1f, 1), content.transform.localScale);
		Assert.Equal(new Vector3(-10, -18, 1), content.transform.localPosition);
		OneYuanData.m_bIsOpen = true;
		bar.InitShortCut();
		// While the menu is folded, a refresh does not bring back the one-yuan button, although
		// its activity is open.
		Assert.False(Shows("OneYuanEffect"));

		Click(bar, "OnClickMenu");
		Assert.True(content.activeSelf && Is("Contract"));
		Frame();
		Assert.True(content.activeSelf);
		Assert.Equal(Vector3.one, content.transform.localScale);
		// Unfolding restores full scale at the origin after one frame and keeps the content
		// active.
		Assert.Equal(Vector3.zero, content.transform.localPosition);
	}
}

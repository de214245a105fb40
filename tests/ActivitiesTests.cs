/*
 * Drives the activities window through guest logins and messages sent by object name. It checks
 * which panels show after each tab or event choice and which clothing bundles a close unloads. It
 * also checks how the player's gift bits mark mission gifts, and how investing spends and pays
 * gems. Every test starts from Play.GuestLogin, whose lambda seeds the player's record on
 * Play.Server. Checks that depend on a server reply wait with Play.Until rather than asserting at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ActivitiesTests
{
	[Fact]
	public void TheActivitiesWindowSwitchesTabsAndUnloadsUnusedClothesOnClose()
	{
		Play.GuestLogin();
		AssetBundle worn = new AssetBundle(), other = new AssetBundle();
		// 10001 is the hair the guest wears (LoginTests checks nHair_ID), so its bundle has to
		// survive the close, while the unworn 10301 is unloaded.
		ClothingResManager.GetInit().AddAssetBundleInfo(10001, new S_AssetBundleInfo { ab_0 = worn });
		ClothingResManager.GetInit().AddAssetBundleInfo(10301, new S_AssetBundleInfo { ab_0 = other });

		Play.Send("ActivitiesWindow", "Select_1");
		Assert.Contains("[StatAgent] EntryScene Huodong", Engine.Log);
		Assert.True(Play.Shown("Tab_1"));
		Assert.False(Play.Shown("ActivitiesEvent"));
		Assert.Equal(1.2f, Play.Obj("TabBtn_1").transform.localScale.y);
		Assert.Equal(1f, Play.Obj("TabBtn_0").transform.localScale.y);

		// A part set while tab 1 is open does not carry over: selecting tab 0 shows the part list.
		// Only a SetPart sent while the list is up opens part 2, WenZhuan.
		Play.Send("ActivitiesWindow", "SetPart", 2);
		Play.Send("ActivitiesWindow", "Select_0");
		Assert.True(Play.Shown("PartList"));
		Assert.False(Play.Shown("WenZhuan"));
		Play.Send("ActivitiesWindow", "SetPart", 2);
		Assert.True(Play.Shown("WenZhuan"));

		Play.Send("ActivitiesWindow", "Close");
		Assert.False(Play.Shown("ActivitiesWindow"));
		Assert.Contains("[StatAgent] QuitScene Huodong", Engine.Log);
		Assert.True(worn);
		Assert.False(other);
		Assert.True(ClothingResManager.GetInit().GetAssetBundleInfo(10001).ab_0);
		Play.Frames(0.5f);
	}

	[Fact]
	public void TheEventScreenOpensItsWindows()
	{
		Play.GuestLogin();
		Play.Send("ActivitiesWindow", "Select_0");
		Play.Send("ActivitiesEvent", "Select_0");
		Assert.True(Play.Shown("LeiJi"));
		Assert.False(Play.Shown("PartList"));
		Play.Send("ActivitiesEvent", "GoBack");
		Assert.True(Play.Shown("PartList"));
		Assert.False(Play.Shown("LeiJi"));

		Play.Click("Info_1");
		Assert.True(Play.Shown("GuoGuan"));
		Assert.False(Play.Shown("PartList"));
		// Select_0 is sent while GuoGuan is open, so LeiJi replaces it, and LeiJi's back button
		// still returns to the list.
		Play.Send("ActivitiesEvent", "Select_0");
		Play.Frames(0.2f);
		Play.Click("LeiJiBack");
		Assert.True(Play.Shown("PartList"));
		Assert.False(Play.Shown("LeiJi"));
		string[] events = { "LeiJi", "GuoGuan", "WenZhuan" };
		// Info_i opens events[i]. The loop starts at 1 because LeiJi, index 0, was already reached
		// through Select_0 above.
		for (int i = 1; i < 3; i++)
		{
			Play.Click("Info_" + i);
			Assert.True(Play.Shown(events[i]));
			Play.Send(events[i], "BackEvent");
			Assert.True(Play.Shown("PartList"));
			Assert.False(Play.Shown(events[i]));
		}

		Play.Send("ActivitiesEvent", "Select_5");
		Assert.False(Play.Shown("ActivitiesWindow"));
		Assert.True(Play.Shown("MonthPrizeWindow"));
	}

	[Fact]
	public void MissionGiftsAreLockedClaimedOrClaimable()
	{
		// Bit n of GiftMask marks gift n as claimed: 1 << 2 = 4 claims gift 2, and claiming gift 1
		// turns the mask into 4 | 2 = 6.
		Play.GuestLogin(p => p.GiftMask = 1 << 2);
		Play.Send("ActivitiesWindow", "Select_0");
		Play.Send("ActivitiesEvent", "Select_1");
		// element-39 is the claimable look and element-40 the claimed one, whose button is
		// disabled. Gift 4 stays locked behind its dark overlay instead.
		Play.Until(() => Play.Sprite("State_1") == "element-39");
		Assert.Equal("clothing-10001", Play.Sprite("Icon_1"));
		Assert.Same(GameData.GetInit().m_ClothingAtlas, Play.Obj("Icon_1").GetComponent<UISprite>().atlas);
		Assert.Equal("element-40", Play.Sprite("State_2"));
		Assert.False(Play.Obj("Gift_2").GetComponent<UIButton>().enabled);
		Assert.Equal("5关解锁", Play.Text("Lock_4"));
		Assert.True(Play.Obj("Black_4").GetComponent<UISprite>().enabled);
		Assert.False(Play.Obj("Gift_4").GetComponent<UIButton>().enabled);

		Play.Click("Gift_1");
		Play.Until(() => Play.Sprite("State_1") == "element-40");
		Assert.False(Play.Obj("Gift_1").GetComponent<UIButton>().enabled);
		Assert.Equal("恭喜获得 服装：长直发", Play.Cue());
		Assert.Equal(1 << 1 | 1 << 2, Play.Server.Players[SystemInfo.deviceUniqueIdentifier].GiftMask);

		// The array gives the hair first and the shoes second.
		AvtData girl = GameData.ConvertToAvtDataFromArray(new List<int> { 10001, 10101, 0 });
		Assert.Equal(10001, girl.nHair_ID);
		Assert.Equal(10101, girl.nShoes_ID);
	}

	[Fact]
	public void InvestingPaysOutNeedsGemsAndStopsAfterFive()
	{
		// Four investments are already used, so one is left.
		Play.GuestLogin(p => { p.InvestTimes = 4; p.Gems = 250; });
		Play.Send("ActivitiesWindow", "Select_0");
		Play.Send("ActivitiesEvent", "Select_2");
		Play.Until(() => Play.Text("Gen") == "200");
		Assert.Equal("你还有1次机会", Play.Text("Time"));
		Assert.Equal("你目前有钻石: 250", Play.Text("CurGem"));

		// With 100 gems, below the 200 shown in Gen, the button opens the pay tip instead of
		// investing.
		Singleton<PlayerHelper>.InStance().SetGem(100);
		Play.Click("TouZiBtn");
		Assert.True(Play.Shown("PayTipWindow"));

		Singleton<PlayerHelper>.InStance().SetGem(250);
		Play.Click("TouZiBtn");
		Play.Until(() => Play.Text("Time") == "你还有0次机会");
		Assert.Equal("0", Play.Text("Gen"));
		// Paying 200 and getting 300 back: 250 − 200 + 300 = 350.
		Assert.Equal("你目前有钻石: 350", Play.Text("CurGem"));
		Assert.Equal("恭喜获得 宝石×300", Play.Cue());

		// With no chances left, the button opens NewbieTipWindow.
		Play.Click("TouZiBtn");
		Assert.True(Play.Shown("NewbieTipWindow"));
	}
}

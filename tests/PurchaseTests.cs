/*
 * Buys gems through the world map's PayGem panel, with the order set to paid or unpaid. It then
 * checks the gems, the first-purchase reward and the dress granted. It also checks that sharing
 * writes a screenshot and calls back. Last, it checks how the notice window and the loading
 * overlay answer clicks and the passing of time.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static void BuyTenYuanOfGems(bool paid)
	{
		Play.Start(3);
		Play.Frames(0.2f);
		Play.Click("AccountBtn");
		Play.Until(() => Play.Shown("WorldMapWindow"));
		Play.Obj("PayGem").SetActive(true);
		Play.Frames(0.2f);
		Assert.Equal("100", Play.Text("Reward_10"));
		Assert.Equal("10元", Play.Text("Price_10"));
		// Both answers are set together, so the client and the server agree on whether the order
		// was paid.
		StatAgent.answerPaid = Play.Server.ordersPaid = paid;
		Play.Click("Gem_10");
		Assert.Equal("你确定要消费10元获得200宝石吗?", Play.Cue());
		Play.Click("CueOK");
	}

	[Fact]
	public void AnUnpaidPurchaseKeepsTheGemsAndTheFirstReward()
	{
		BuyTenYuanOfGems(false);
		Play.Frames(1f);
		Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
		Assert.DoesNotContain(8000, Singleton<PlayerHelper>.InStance().mLadiesWealFlag);
		Assert.Equal("100", Play.Text("Reward_10"));
		// Total_10 is the base 100 plus Reward_10: 100 + 100 = 200 before the first paid purchase,
		// and 100 + 10 = 110 after it.
		Assert.Equal("200", Play.Text("Total_10"));
	}

	[Fact]
	public void APaidPurchaseTakesTheServersGemsAndEndsTheFirstReward()
	{
		BuyTenYuanOfGems(true);
		Play.Until(() => Singleton<PlayerHelper>.InStance().mLadiesWealFlag.Contains(8000));
		// The 100 gems the player had, plus the 200 bought, give 300.
		Assert.Equal(300, Singleton<PlayerHelper>.InStance().GetGem());
		Assert.Equal("10", Play.Text("Reward_10"));
		Assert.Equal("110", Play.Text("Total_10"));
		Assert.Contains(10601, Singleton<AttrireDepotHelper>.InStance().m_Clothes);

		// The next start on this device lists the first purchase's dress among the clothes.
		Play.Start(3, device: Engine.DataPath);
		Play.Frames(0.2f);
		Play.Click("AccountBtn");
		Play.Until(() => Play.Shown("WorldMapWindow"));
		Assert.Contains(10601, Singleton<AttrireDepotHelper>.InStance().m_Clothes);
	}

	[Fact]
	public void AShareRunsItsDelegate()
	{
		Play.Start(3);
		bool shared = false;
		ShareManager.GetInit().Share("标题", "内容", () => shared = true);
		Play.Until(() => shared);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ScreenShot.png")));
	}

	[Fact]
	public void TheDialogAndTheLoadingOverlay()
	{
		Play.Start(3);
		Play.Frames(0.2f);
		string called = null;
		CueWindow.GetInit().Open("确定吗?", true, () => called = "OK", () => called = "Cancel");
		// With a cancel action, the background click is turned off and does nothing.
		Assert.False(Play.Obj("CueGround").GetComponent<UIButton>().enabled);
		Play.Click("CueGround");
		Assert.Null(called);
		Play.Click("CueCancel");
		Assert.Equal("Cancel", called);
		Play.Frames(0.5f);
		Assert.Null(Play.Cue());

		CueWindow.GetInit().Open("提示", false, () => called = "OK");
		Assert.False(Play.Shown("CueOK"));
		Play.Click("CueGround");
		Assert.Equal("OK", called);

		// The overlay lasts one second: it is still shown at 0.8 s and gone by 1.2 s.
		SmallLoading.GetInit().Open(1f, false, false);
		Assert.True(Play.Shown("NetLoading"));
		Assert.False(Play.Shown("FullLoading"));
		Play.Frames(0.8f);
		Assert.True(Play.Shown("NetLoading"));
		Play.Frames(0.4f);
		Assert.False(Play.Shown("NetLoading"));
	}
}

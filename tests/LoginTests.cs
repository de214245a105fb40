/*
 * Follows the start screen of scene 3 into the world map, through guest and account logins and the
 * ways they fail. The player record on Play.Server is seeded before login. The tests then check
 * how its fields reach PlayerHelper, GameData and the first window shown. On the UC platform,
 * account login adds a server check of the sign-in id, which a closed proxy port makes fail.
 */
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void GuestLoginReachesTheWorldMapWithThePlayersData()
	{
		// MonthFlag 0b1010 has bits 1 and 3 set, so days 1 and 3 of the month prizes come back
		// flagged.
		Play.GuestLogin(p => { p.Gold = 1234; p.Gems = 56; p.Sign = 9; p.MonthFlag = 0b1010; });
		PlayerHelper player = Singleton<PlayerHelper>.InStance();
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, player.mUID);
		Assert.Equal(1234, player.GetMoney());
		Assert.Equal(56, player.GetGem());
		Assert.Equal(6, GameData.m_nSevenDaySign);
		Assert.Equal(7, GameData.m_SevenDayPrize.Count);
		Assert.Equal(new[] { 1, 3 }, GameData.m_MonthPrize.FindAll(m => m.nFlag == 1).ConvertAll(m => m.ctx.days));
		Assert.Equal(2, GameData.m_nCurPoint);
		Assert.Equal(1, player.nMap);
		Assert.Equal(10001, player.mAvtData.nHair_ID);
		Assert.False(Play.Shown("StartWindow"));
		Assert.True(Play.Shown("GamePlacardWindow"));
		Assert.False(Play.Shown("Cover_ChangeAttire"));
		Assert.True(CommonData.bLogIn);

		// A player without a status for mission 1 gets the cover window and no announcement.
		Play.GuestLogin(p => p.MissionEva.Clear());
		Assert.True(Play.Shown("Cover_ChangeAttire"));
		Assert.False(Play.Shown("GamePlacardWindow"));
	}

	[Fact]
	public void TheStartScreensOtherAnswers()
	{
		Play.Start(3);
		// The seeded player's name is blank, so the guest login stops at the UserName screen
		// instead of reaching the map.
		Play.Seed().Name = "";
		Play.Frames(0.2f);
		Engine.Keys.Add(KeyCode.Escape);
		Play.Frames(0.1f);
		Assert.True(Play.Shown("ExitGameWindow"));

		Play.Click("YouKeBtn");
		Assert.True(Play.Shown("NetLoading"));
		Play.Until(() => Play.Shown("UserName"));
		Assert.False(Play.Shown("NetLoading"));

		// An empty uid makes the login answer fail, and the notice shows error code 11.
		Singleton<PlayerHelper>.InStance().mUID = "";
		Play.Obj("StartWindow").SendMessage("LogIn", 0);
		Play.Until(() => Play.Cue() != null);
		Assert.Equal("操作失败，错误代码：11", Play.Cue());

		// A failed 7-day reply ends in a notice too.
		Play.Click("CueGround");
		Play.Frames(0.5f);
		Play.Obj("StartWindow").SendMessage("OnAsk_SevenDay_Prize", null);
		Play.Until(() => Play.Cue() != null);
		Assert.Equal("操作失败，错误代码：11", Play.Cue());

		ServerInfo.GetInit().m_strVersion = "1.0.0.0";
		Play.Click("YouKeBtn");
		Play.Until(() => Play.Shown("ConfirmWindow"));
		Assert.False(CommonData.bLogIn);
	}

	[Fact]
	public void AccountLoginLogsInWithTheIdTheSignInGave()
	{
		Play.Start(3);
		Play.Frames(0.2f);
		Play.Click("AccountBtn");
		Play.Until(() => Play.Shown("WorldMapWindow"));
		Assert.Equal(1, CommonData.iPlatform);
		// The account id is "u" plus the first 12 characters of the device id; on UC it also gets
		// the "uc_" prefix.
		Assert.Equal("u" + SystemInfo.deviceUniqueIdentifier.Substring(0, 12), Singleton<PlayerHelper>.InStance().mUID);
		Assert.Contains(Engine.Log, l => l.StartsWith("[KTPlay] loginWithGameUser"));

		// On the UC platform the sign-in's id is checked with the server first; a check that fails
		// leaves the login screen for another try.
		Play.Start(3, platform: E_Platform.Platform_UC);
		Play.Frames(0.2f);
		Play.WithProxy(Play.ClosedPort(), () =>
		{
			Play.Click("AccountBtn");
			Play.Until(() => Engine.Log.Contains("Connection refused"));
		});
		// Half a second after the refused connection, the start window is back for another try.
		Play.Frames(0.5f);
		Assert.True(Play.Shown("StartWindow"));
		Play.Click("AccountBtn");
		Play.Until(() => Play.Shown("WorldMapWindow"));
		Assert.StartsWith("http://login3.example/", ServerInfo.GetInit().m_strServer);
		Assert.Equal("uc_u" + SystemInfo.deviceUniqueIdentifier.Substring(0, 12), Singleton<PlayerHelper>.InStance().mUID);
		Assert.Contains(Engine.Log, l => l.StartsWith("[Android] com.unity3d.player.UnityPlayer.currentActivity.SetPlayerInfo("));
		// Its order "1", made with no payment, is not credited.
		Play.Frames(0.5f);
		Assert.Null(Play.Cue());
		Assert.Equal(100, Singleton<PlayerHelper>.InStance().GetGem());
		Assert.Empty(Singleton<PlayerHelper>.InStance().mLadiesWealFlag);
	}
}

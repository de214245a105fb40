/*
 * Covers the startup update flow: applying a patch, rejecting a bad one, turning away an outdated
 * client and handing off from the loading screen to the game.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class UpdateTests
{
	[Fact]
	public void AFirstRunAppliesThePatchThenLoadsTheLoadingScreen()
	{
		Play.Start(1);
		System.Collections.Generic.List<int> levels = new System.Collections.Generic.List<int>();
		// Wrapping the scene builder records each requested level while still building it, so the
		// first level loaded after the patch can be checked.
		Engine.SceneBuilder = level => { levels.Add(level); Scenes.Build(level); };
		Play.Until(() => levels.Count > 0);
		Assert.Equal(2, levels[0]);
		Assert.True(CommonData.bIsUpdate);
		Assert.Equal(GameServer.Server.ResourceVersion, PlayerPrefs.GetInt("ResVersion"));
		Assert.Equal("name=npc_girl", File.ReadAllLines(Path.Combine(Engine.DataPath, "npc_girl.unity3d"))[0]);
	}

	[Fact]
	public void APatchWhoseMD5DiffersOpensTheErrorDialogAndSavesNothing()
	{
		DownLoadWindow window = null;
		// The window starts disabled so only the StartUpdate call below runs, given a digest the
		// patch does not match.
		Play.Start(1, () => (window = DownLoadWindow.GetInit()).enabled = false);
		Play.Frames(0.2f);
		window.StartCoroutine(window.StartUpdate(0, "http://127.0.0.1:" + Play.Server.Port + "/patch", "00000000000000000000000000000000"));
		Play.Until(() => Play.Cue() != null);
		Assert.Equal("错误代码：" + (int)Foundation.EErrorCode.ECODE_MD5_MISMATCH + ",是否重试?", Play.Cue());
		Assert.Equal("正在更新资源......99% (10/10)", Play.Text("Update") + Play.Text("JinDu"));
		// A failed check keeps the saved version at 0 and writes no file.
		Assert.Equal(0, PlayerPrefs.GetInt("ResVersion"));
		Assert.False(File.Exists(Path.Combine(Engine.DataPath, "npc_girl.unity3d")));

		Play.Click("CueCancel");
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void AnOutdatedClientGetsTheTooOldDialogAndQuits()
	{
		Play.Start(1, () => ServerInfo.GetInit().m_strVersion = "1.0.0.0");
		Play.Until(() => Play.Cue() != null);
		Assert.Equal("您的版本太旧了，请重新下载新版本!", Play.Cue());
		Play.Click("CueOK");
		Assert.True(Engine.QuitCalled);
		Assert.False(CommonData.bIsUpdate);
	}

	[Fact]
	public void TheLoadingScreenLoadsTheGame()
	{
		Play.Start(2);
		Assert.StartsWith("[ff7b5c]", Play.Text("Tip"));
		Play.Until(() => Engine.LoadedLevel == 3);
		Assert.True(Play.Shown("StartWindow"));
	}
}

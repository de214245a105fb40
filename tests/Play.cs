using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does, against one game server stand-in for the whole run.
/// </summary>
public static class Play
{
	public static readonly GameServer.Server Server = StartServer();

	static GameServer.Server StartServer()
	{
		GameServer.Server server = new GameServer.Server(0);
		server.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		return server;
	}

	/// <summary>
	/// The game started at scene N, on a fresh device with an empty data folder unless one is given;
	/// the objects that scene 1 keeps (ServerInfo, WebClient) come along, as in the game.
	/// </summary>
	public static void Start(int level, Action beforeFirstFrame = null, E_Platform platform = E_Platform.Platform_BaiDu, string device = null)
	{
		Assert.NotNull(Server);
		Engine.Reset();
		Engine.DataPath = device ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		CommonData.bIsUpdate = CommonData.bLogIn = false;
		CommonData.iPlatform = 0;
		StatAgent.answerPaid = Server.ordersPaid = false;
		Scenes.Platform = platform;
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel(1);
		if (level != 1) Engine.LoadLevel(level);
		beforeFirstFrame?.Invoke();
	}

	/// <summary>A port on 127.0.0.1 where nothing listens.</summary>
	public static int ClosedPort()
	{
		System.Net.Sockets.TcpListener closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		closed.Start();
		int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		return port;
	}

	/// <summary>Runs the action with the client's requests sent to another port.</summary>
	public static void WithProxy(int port, Action action)
	{
		string proxy = Environment.GetEnvironmentVariable("http_proxy");
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		try { action(); }
		finally { Environment.SetEnvironmentVariable("http_proxy", proxy); }
	}

	/// <summary>The server's record of this device's player, made before it logs in.</summary>
	public static GameServer.Player Seed(string uid = null)
	{
		GameServer.Player player = new GameServer.Player { Name = "测试" };
		lock (Server) Server.Players[uid ?? SystemInfo.deviceUniqueIdentifier] = player;
		return player;
	}

	/// <summary>Runs frames of dt seconds until the condition holds.</summary>
	public static void Until(Func<bool> condition, float dt = 0.05f)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!condition())
		{
			Assert.True(DateTime.Now < end, "timed out");
			Assert.Empty(Engine.Exceptions);
			Engine.Step(dt);
			Thread.Sleep(10);
		}
		Assert.Empty(Engine.Exceptions);
	}

	public static void Frames(float seconds, float dt = 0.1f)
	{
		for (float t = 0; t < seconds; t += dt) Engine.Step(dt);
	}

	public static GameObject Obj(string name) { return Engine.Objects.First(g => g.name == name); }
	public static bool Shown(string name) { return Obj(name).activeInHierarchy; }
	public static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }
	public static string Sprite(string name) { return Obj(name).GetComponent<UISprite>().spriteName; }
	public static void Click(string name) { Assert.True(Shown(name), name); Obj(name).SendMessage("OnClick"); }

	/// <summary>What the host's send does: show the window, then the message.</summary>
	public static void Send(string name, string method, object arg = null)
	{
		Obj(name).SetActive(true);
		Obj(name).SendMessage(method, arg);
	}

	public static string Cue() { return Shown("CuePanel") ? Text("CueText") : null; }

	/// <summary>A guest login from the start screen to the world map.</summary>
	public static void GuestLogin(Action<GameServer.Player> seed = null)
	{
		Start(3);
		seed?.Invoke(Seed());
		Frames(0.2f);
		Click("YouKeBtn");
		Until(() => Shown("WorldMapWindow"));
	}
}

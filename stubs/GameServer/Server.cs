// Stand-in for the game's server, which is not rebuilt: an HTTP server on 127.0.0.1 that answers the
// requests the client sends (the form "post=" + Base64 of the JSON packet, answered with the Base64
// of {err, msgid, sig, result}) from a little state kept per player, serves the resource patch made
// from bundles/, and answers the UC sign-in check. Requests come through the http_proxy setting, so
// the request line may hold an absolute address; it is read off the socket, not matched by host.
// As the payment platform would, it credits no order unless a test's own call set it to take orders
// as paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace GameServer
{
	public class Player
	{
		public string Name;
		public string Sig = string.Empty;
		public int Mission = 4;
		public int Gold = 1000;
		public int Gems = 100;
		public int Sign = 1;
		public int MonthFlag;
		public int InvestTimes;
		public int GiftMask;
		public Dictionary<int, int> Materials = new Dictionary<int, int> { { 70, 3 }, { 71, 2 }, { 76, 6 } };
		public Dictionary<int, int> MissionEva = new Dictionary<int, int> { { 1, 5 }, { 2, 4 }, { 3, 3 } };
		public List<int> Flags = new List<int>();
		public List<int> Clothes = new List<int> { 10001, 10401 };
		public HashSet<string> Orders = new HashSet<string>();
	}

	public class Server
	{
		public const string ClientVersion = "1.1.5.2000";
		public const int ResourceVersion = 1;
		static readonly int[] InvestPrices = { 10, 20, 50, 100, 200 };
		static readonly int[,] Gifts = { { 10001, 1 }, { 10101, 2 }, { 10201, 3 }, { 10301, 5 }, { 10401, 8 }, { 10501, 10 } };

		public readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
		public int Port { get; private set; }
		public byte[] Patch { get; private set; }
		readonly string patchSum;
		readonly TcpListener listener;
		/// <summary>Set only by a test's own call: the payment platform has a payment for each order.</summary>
		internal bool ordersPaid = false;

		public Server(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			MemoryStream patch = new MemoryStream();
			patch.Write(Encoding.UTF8.GetBytes("PATCH " + ResourceVersion + "\n"));
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "bundles")).OrderBy(f => f))
			{
				byte[] bytes = File.ReadAllBytes(file);
				patch.Write(Encoding.UTF8.GetBytes("FILE " + Path.GetFileName(file) + " " + bytes.Length + "\n"));
				patch.Write(bytes);
			}
			Patch = patch.ToArray();
			patchSum = Convert.ToHexString(MD5.HashData(Patch));
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 18080);
			server.Start();
			Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient client = await listener.AcceptTcpClientAsync();
					_ = Task.Run(() => Serve(client));
				}
			});
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.Latin1);
				string[] requestLine = reader.ReadLine().Split(' ');
				int length = 0;
				for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
				{
					if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
				}
				char[] body = new char[length];
				for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
				string path = requestLine[1].StartsWith("/") ? requestLine[1] : new Uri(requestLine[1]).AbsolutePath;
				byte[] answer;
				lock (this) answer = Route(path, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(body)));
				string status = answer == null ? "404 Not Found" : "200 OK";
				answer = answer ?? new byte[0];
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(answer);
			}
		}

		byte[] Route(string path, string body)
		{
			if (path.EndsWith("/UnityRequest.php") && body.StartsWith("post="))
			{
				JsonNode packet = JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(body.Substring(5))));
				return Encoding.UTF8.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes(Answer(packet).ToJsonString())));
			}
			if (path.EndsWith("/VerifySessionClient.php"))
			{
				return Encoding.UTF8.GetBytes(new JsonObject { ["data"] = new JsonObject { ["accountId"] = "uc_" + body } }.ToJsonString());
			}
			return path == "/patch" ? Patch : null;
		}

		JsonObject Answer(JsonNode packet)
		{
			string uid = (string)packet["oid"];
			JsonObject paras = packet["paras"].AsObject();
			int msgid = int.TryParse((string)packet["msgid"], out int n) ? n : 0;
			JsonObject result = new JsonObject();
			int err;
			int cmd = (int)packet["cmd"];
			if (cmd == 6902) result["sign"] = 0; // a failed 7-day reply carries sign too
			if (cmd == 6002) uid = (string)paras["uid"];
			Players.TryGetValue(uid ?? string.Empty, out Player player);
			if (cmd == 6001 || cmd == 6002) err = Enter(cmd, paras, uid, ref player, result);
			else if (player == null) err = 11;
			else err = Handle(cmd, paras, player, result);
			return new JsonObject { ["err"] = err, ["msgid"] = (msgid + 1).ToString(), ["sig"] = player?.Sig ?? string.Empty, ["result"] = result };
		}

		// The version check, and the login that makes a new player.
		int Enter(int cmd, JsonObject paras, string uid, ref Player player, JsonObject result)
		{
			if (cmd == 6001)
			{
				result["url"] = "http://127.0.0.1:" + Port + "/patch";
				result["size"] = Patch.Length;
				result["sum"] = patchSum;
			}
			if (Version.Parse((string)paras["version"]) < Version.Parse(ClientVersion)) return 5;
			if (cmd == 6001) return (int)paras["resource"] < ResourceVersion ? 6 : 2;
			if (string.IsNullOrEmpty(uid)) return 11;
			if (player == null) Players[uid] = player = new Player { Name = "淑女" + uid.Substring(Math.Max(0, uid.Length - 4)) };
			player.Sig = Guid.NewGuid().ToString("N");
			return string.IsNullOrEmpty(player.Name) ? 7 : 2;
		}

		int Handle(int cmd, JsonObject paras, Player p, JsonObject result)
		{
			switch (cmd)
			{
				case 6004:
					result["name"] = p.Name;
					result["mission"] = p.Mission;
					result["money"] = p.Gold;
					result["gem"] = p.Gems;
					result["flags"] = new JsonArray(p.Flags.Select(f => (JsonNode)f).ToArray());
					result["avt"] = new JsonObject { ["nHair_ID"] = p.Clothes[0], ["nUpDress_ID"] = p.Clothes[1] };
					return 2;
				case 6202:
					result["materials"] = new JsonArray(p.Materials.Select(m => (JsonNode)new JsonObject { ["id"] = m.Key, ["num"] = m.Value }).ToArray());
					return 2;
				case 6203:
					result["cloths"] = new JsonArray(p.Clothes.Select(c => (JsonNode)c).ToArray());
					return 2;
				case 6401:
					result["missions"] = new JsonArray(p.MissionEva.Select(m => (JsonNode)new JsonObject { ["id"] = m.Key, ["eva"] = m.Value }).ToArray());
					return 2;
				case 6902:
					result["sign"] = p.Sign;
					result["prizes"] = new JsonArray(Enumerable.Range(1, 7).Select(d => (JsonNode)new JsonObject { ["days"] = d, ["type"] = 1, ["num"] = d * 100 }).ToArray());
					return 2;
				case 6904:
					result["days"] = DateTime.Now.Day;
					result["flag"] = p.MonthFlag;
					result["ctx"] = new JsonArray(Enumerable.Range(1, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).Select(d => (JsonNode)new JsonObject
						{ ["days"] = d, ["ptype"] = 2, ["param"] = 10, ["param1"] = 0, ["recost"] = 5 }).ToArray());
					return 2;
				case 6901:
					result["ctx"] = new JsonArray(new JsonObject { ["title"] = "公告", ["ctx"] = "欢迎来到淑女的世界！" });
					return 2;
				case 8601:
					result["time"] = p.InvestTimes;
					result["prizes"] = new JsonArray(InvestPrices.Select(v => (JsonNode)v).ToArray());
					return 2;
				case 8602:
					if (p.InvestTimes >= InvestPrices.Length) return 64;
					int price = InvestPrices[p.InvestTimes];
					if (p.Gems < price) return 55;
					p.InvestTimes++;
					p.Gems += price / 2;
					result["times"] = p.InvestTimes;
					result["gems"] = price / 2;
					result["gem"] = p.Gems;
					return 2;
				case 8605:
					result["mask"] = p.GiftMask;
					result["prizes"] = new JsonArray(Enumerable.Range(0, 6).Select(i => (JsonNode)new JsonObject { ["cloth"] = Gifts[i, 0], ["lv"] = Gifts[i, 1] }).ToArray());
					return 2;
				case 8606:
					int part = (int)paras["part"];
					if (part < 1 || part > 6) return 3;
					if (!p.MissionEva.ContainsKey(Gifts[part - 1, 1])) return 36;
					if ((p.GiftMask & (1 << part)) != 0) return 25;
					p.GiftMask |= 1 << part;
					p.Clothes.Add(Gifts[part - 1, 0]);
					result["cloth"] = Gifts[part - 1, 0];
					return 2;
				case 8804:
					return Pay(paras, p, result);
				case 6703: case 6701: case 7001: case 6503: case 7201:
					return 2;
				default:
					return 3;
			}
		}

		// A paid order adds its gems once (the client may send it again); the first purchase of each
		// welfare goods sets its flag and gives its dress.
		int Pay(JsonObject paras, Player p, JsonObject result)
		{
			string order = (string)paras["strOrdreID"];
			int num = (int)paras["num"], goods = (int)paras["goodsid"];
			if (string.IsNullOrEmpty(order) || (int)paras["rmb"] <= 0 || num <= 0) return 3;
			if (!ordersPaid) return 41; // no payment was made for this order
			JsonArray prizes = new JsonArray();
			if (p.Orders.Add(order))
			{
				p.Gems += num;
				prizes.Add(new JsonObject { ["type"] = 2, ["param"] = num });
				int flag = goods == 0 ? 8000 : goods == 1 ? 8028 : 0;
				if (flag != 0 && !p.Flags.Contains(flag))
				{
					p.Flags.Add(flag);
					p.Clothes.Add(10601);
					prizes.Add(new JsonObject { ["type"] = 8, ["param"] = 10601 });
				}
			}
			result["gem"] = p.Gems;
			result["prizes"] = prizes;
			return 2;
		}
	}
}

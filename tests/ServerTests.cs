/*
 * Drives the HTTP helper end to end against a running game: a real login round trip, a failure
 * through a closed proxy port, and resending against a local TCP server that ignores its first
 * connection. Each test reads what was sent and received either from the callback or from the
 * engine log, whose request and response lines carry a prefix before the JSON.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;
using Xunit;

public class ServerTests
{
	[Fact]
	public void PostLitReachesTheServerAndCarriesMsgidAndSigIntoTheNextRequest()
	{
		Play.Start(3);
		Play.Seed();
		Play.Frames(0.2f);
		CSAskLogin login = new CSAskLogin { uid = SystemInfo.deviceUniqueIdentifier, version = "1.1.5.2000" };
		JsonData reply = null;
		Singleton<UnityHttpHelper>.InStance().PostLit(login, 15000, resp => reply = resp);
		Play.Until(() => reply != null);
		Assert.Equal(2, (int)reply["result"]);

		// The "[response::]" prefix is 12 characters long, so Substring(12) leaves just the JSON
		// of the login reply.
		JsonData last = JsonMapper.ToObject(Engine.Log.Last(l => l.StartsWith("[response::]")).Substring(12));
		reply = null;
		Singleton<UnityHttpHelper>.InStance().PostLit(new CSAskAnnouncement(), 15000, resp => reply = resp);
		Play.Until(() => reply != null);
		// The request prefix is 11 characters; the announcement request must echo the msgid and
		// sig that the login reply handed out.
		JsonData sent = JsonMapper.ToObject(Engine.Log.Last(l => l.StartsWith("[request::]")).Substring(11));
		Assert.Equal(last["msgid"].ToString(), sent["msgid"].ToString());
		Assert.Equal(last["sig"].ToString(), sent["sig"].ToString());
		Assert.NotEqual("", sent["sig"].ToString());
		Assert.Equal(6901, (int)sent["cmd"]);
		Assert.Equal(6900, (int)sent["ope"]);
	}

	[Fact]
	public void AFailedRequestOpensTheErrorDialog()
	{
		Play.Start(3);
		Play.Frames(0.2f);
		Play.WithProxy(Play.ClosedPort(), () =>
		{
			bool answered = false;
			Singleton<UnityHttpHelper>.InStance().PostLit(new CSAskAnnouncement(), 15000, resp => answered = true);
			// The closed port makes the post fail, so the cue dialog text is the signal to stop
			// waiting; the callback must never run.
			Play.Until(() => Play.Cue() != null);
			Assert.Equal("网络异常,请重新操作!", Play.Cue());
			Assert.False(answered);
		});
	}

	[Fact]
	public void AnUnansweredRequestIsResentUntilAnswered()
	{
		// A server that leaves the first request unanswered and answers the others.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		int requests = 0;
		Task.Run(() =>
		{
			while (true)
			{
				TcpClient client = server.AcceptTcpClient();
				// The first connection gets no reply, so the client sees a request that never
				// answers.
				if (Interlocked.Increment(ref requests) == 1) continue;
				System.IO.StreamReader reader = new System.IO.StreamReader(client.GetStream());
				int length = 0;
				// Headers are read up to the blank line and the body is drained before replying;
				// the reply body is base64-encoded JSON.
				for (string h = reader.ReadLine(); h != ""; h = reader.ReadLine())
				{
					if (h.StartsWith("Content-Length:")) length = int.Parse(h.Substring(15));
				}
				reader.Read(new char[length], 0, length);
				byte[] body = Encoding.ASCII.GetBytes(Base64Util.Encode("{\"err\":2,\"msgid\":\"1\",\"result\":{}}"));
				client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				client.GetStream().Write(body);
				client.Close();
			}
		});
		Play.Start(3);
		Play.Frames(0.2f);
		Play.WithProxy(((IPEndPoint)server.LocalEndpoint).Port, () =>
		{
			Singleton<UnityHttpHelper>.InStance().PostLit(new CSAskAnnouncement(), 15000, resp => { });
			Play.Until(() => requests == 1, 0.01f);
			// While the first request hangs, Frames(9f, 1f) must not yet trigger a resend.
			Play.Frames(9f, 1f);
			Assert.Equal(1, requests);
			Play.Until(() => requests >= 2, 1f);
			// The sleep lets the server thread finish its reply before frames process it; after
			// that, 30 more seconds of frames must send nothing.
			Thread.Sleep(300);
			Play.Frames(2f, 1f);
			int sent = requests;
			Play.Frames(30f, 1f);
			Thread.Sleep(300);
			Assert.Equal(sent, requests);
		});
		server.Stop();
	}
}

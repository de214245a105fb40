// Stand-in for the Unity engine (a host program that is not rebuilt): the platform, files, input,
// network and asset services that this project's scripts call. A device, a renderer and Android's
// Java side are not rebuilt: their members do the plain part that the scripts need.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>An int from min up to, but not including, max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message, Object context = null) { Write(message); }
		public static void LogError(object message, Object context = null) { Write("Error: " + message); }
		public static void LogWarning(object message, Object context = null) { Write("Warning: " + message); }

		static void Write(object line)
		{
			Engine.Log.Add(line.ToString());
			Console.WriteLine(line);
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		/// <summary>The platform these scripts ship for.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; }
		}

		/// <summary>The scene loads at the end of this frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index, null); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLevel(index, op);
			return op;
		}

		public static void Quit() { Engine.QuitCalled = true; }

		/// <summary>There is no screen to capture: a blank 1x1 PNG is written where the engine writes the shot.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
		}
	}

	/// <summary>Kept in a file under persistentDataPath, one "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		internal static string loadedFrom;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen { public static int sleepTimeout { get; set; } }

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.txt beside the program as a TextAsset; anything else is not there.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}

		public static void UnloadUnusedAssets() { GC.Collect(); }
	}

	public static class SystemInfo
	{
		/// <summary>The device's id: made once and kept in the data folder.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "device-id");
				if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file);
			}
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		/// <summary>A key that the host presses is down for one frame, so each press is seen once.</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.Keys.Contains(key); }
	}

	public class TextAsset : Object
	{
		public string text { get; set; }
	}

	public class Animator : Behaviour
	{
		/// <summary>Nothing is drawn here, so the state only starts by name.</summary>
		public void Play(string stateName) { }
	}

	/// <summary>
	/// A request over HTTP (through the proxy that the standard http_proxy variable names) or a file
	/// read (file://). It runs in the background; a coroutine that yields it waits until it is done.
	/// </summary>
	public class WWW
	{
		readonly Task task;
		byte[] mBytes = new byte[0];
		AssetBundle mBundle;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, byte[] postData) { task = Fetch(url, postData); }

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get; private set; }
		public byte[] bytes { get { return mBytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(mBytes); } }
		public AssetBundle assetBundle { get { return error != null ? null : mBundle ?? (mBundle = AssetBundle.Read(text)); } }

		async Task Fetch(string url, byte[] postData)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					mBytes = await File.ReadAllBytesAsync(url.Substring("file://".Length));
					return;
				}
				string proxy = Environment.GetEnvironmentVariable("http_proxy");
				using (HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) })
				{
					if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
					using (HttpClient client = new HttpClient(handler))
					{
						HttpResponseMessage response = postData == null
							? await client.GetAsync(url)
							: await client.PostAsync(url, new ByteArrayContent(postData) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } });
						mBytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	/// <summary>
	/// A bundle file (.unity3d) here is a small text form of one GameObject: "name=NAME", then
	/// "component=TYPE" to add a component and "field=value" lines to set its public fields
	/// (a TextAsset field takes its text, with \n for a line break).
	/// </summary>
	public class AssetBundle : Object
	{
		public Object mainAsset { get; private set; }

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) Destroy(mainAsset);
			destroyed = true;
		}

		internal static AssetBundle Read(string text)
		{
			GameObject go = new GameObject { asset = true };
			Component current = go.transform;
			foreach (string line in text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains('=')))
			{
				string key = line.Substring(0, line.IndexOf('=')), value = line.Substring(key.Length + 1);
				if (key == "name") go.name = value;
				else if (key == "component") current = go.AddComponent(FindType(value));
				else
				{
					FieldInfo field = current.GetType().GetField(key);
					field.SetValue(current, field.FieldType == typeof(TextAsset)
						? new TextAsset { name = key, text = value.Replace("\\n", "\n") }
						: field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType));
				}
			}
			return new AssetBundle { name = go.name, mainAsset = go };
		}

		static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
		}
	}

	/// <summary>Android's Java side is not here: a call on a Java object is only logged.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string path;
		public AndroidJavaObject(string path) { this.path = path; }
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("[Android] " + path + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(path + "." + fieldName);
		}
	}
}

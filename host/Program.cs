// The host: runs the game on the engine's stand-in in real time, takes typed commands between
// frames and prints what the screen would show. Usage: Host [DATA_FOLDER [CHANNEL]], CHANNEL an
// E_Platform name (default Platform_BaiDu)
//   click NAME               the OnClick message to that object, as a tap
//   send NAME [METHOD [ARG]] what a button in another window would do: show the object under the UI
//                            root, then the message
//   key NAME                 a key held for one frame (Escape)
//   show                     the active objects with their label texts and sprite names
//   quit
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Engine.DataPath = args.Length > 0 ? args[0] : System.IO.Path.Combine(Environment.CurrentDirectory, "data");
		if (args.Length > 1) Scenes.Platform = Enum.Parse<E_Platform>(args[1]);
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel((int)SceneSerialize.LOGIN);

		BlockingCollection<string> input = new BlockingCollection<string>();
		new Thread(() => { for (string line; (line = Console.ReadLine()) != null;) input.Add(line); input.Add("quit"); }) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (!Engine.QuitCalled)
		{
			while (input.TryTake(out string line))
			{
				try
				{
					if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) return;
				}
				catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException)
				{
					Command(new[] { "help" });
				}
			}
			double now = clock.Elapsed.TotalSeconds;
			Engine.Step((float)(now - last));
			last = now;
			PrintChangedLabels();
			Thread.Sleep(20);
		}
		Console.WriteLine("Application.Quit");
	}

	static readonly System.Collections.Generic.Dictionary<UILabel, string> shown = new System.Collections.Generic.Dictionary<UILabel, string>();

	/// <summary>The screen as it changes: each shown label whose text is new since the last frame.</summary>
	static void PrintChangedLabels()
	{
		foreach (UILabel label in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UILabel>()).Where(l => l && l.enabled))
		{
			if (shown.TryGetValue(label, out string text) && text == label.text) continue;
			shown[label] = label.text;
			if (label.text != string.Empty) Console.WriteLine("[screen] " + label.name + ": " + label.text.Replace("\n", "\\n"));
		}
	}

	static bool Command(string[] words)
	{
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "quit":
				return false;
			case "show":
				foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent == null)) Show(root, 0);
				break;
			case "key":
				Engine.Keys.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "click":
				GameObject target = GameObject.Find(words[1]);
				if (target) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				else Console.WriteLine("no active object " + words[1]);
				break;
			case "send":
				GameObject window = Engine.Objects.FirstOrDefault(g => g.name == words[1] && UnderUI(g));
				if (!window) { Console.WriteLine("no window " + words[1]); break; }
				window.SetActive(true);
				object arg = words.Length < 4 ? null : int.TryParse(words[3], out int n) ? n : (object)words[3];
				if (words.Length > 2) window.SendMessage(words[2], arg, SendMessageOptions.DontRequireReceiver);
				break;
			default:
				Console.WriteLine("commands: click NAME | send NAME [METHOD [ARG]] | key NAME | show | quit");
				break;
		}
		return true;
	}

	/// <summary>Whether the object is one of the game's windows: under the UI root.</summary>
	static bool UnderUI(GameObject go)
	{
		for (Transform t = go.transform.parent; t; t = t.parent)
		{
			if (t.gameObject.tag == "UI") return true;
		}
		return false;
	}

	static void Show(GameObject go, int depth)
	{
		if (!go.activeInHierarchy) return;
		string line = new string(' ', depth * 2) + go.name;
		UILabel label = go.GetComponent<UILabel>();
		if (label) line += " \"" + label.text.Replace("\n", "\\n") + "\"" + (label.enabled ? "" : " (hidden)");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite) line += " [" + sprite.spriteName + (sprite.alpha < 1f ? string.Format(" alpha {0:0.00}", sprite.alpha) : "") + "]" + (sprite.enabled ? "" : " (hidden)");
		UIButton button = go.GetComponent<UIButton>();
		if (button && !button.enabled) line += " (disabled)";
		Console.WriteLine(line);
		foreach (GameObject child in Engine.Objects.Where(g => g.transform.parent == go.transform)) Show(child, depth + 1);
	}
}

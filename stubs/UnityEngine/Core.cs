// Stand-in for the Unity engine (a host program that is not rebuilt): the object model, messages,
// coroutines and frames that this project's scripts call, behaving as the engine does where they rely
// on it. Engine (at the end) is the host side that the engine itself would drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (a ? (object)a : null) == (b ? (object)b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (t > 0f) { Engine.timers.Add(new Engine.Timer { at = Time.time + t, victim = obj }); return; }
			// Destroying a component or object takes effect at once in this stub, so it tests
			// false right after the call. Unity instead delays the actual destruction until after
			// the current Update loop.
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c && c)
			{
				c.gameObject.comps.Remove(c);
				if (c.gameObject.activeInHierarchy) Engine.Deactivate(c);
				c.destroyed = true;
			}
			else if (obj) obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			// Instantiating anything but a GameObject returns the very same object in this stub.
			// Unity instead clones the component's whole GameObject and returns the matching
			// component on the copy.
			return original is GameObject go ? go.Clone(null) : original;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			if (o is GameObject go) { go.transform.position = position; go.transform.rotation = rotation; }
			return o;
		}

		internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }

		/// <summary>Calls the method on this object, then on each parent up to the root.</summary>
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				received |= t.gameObject.Deliver(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				bool active = gameObject != null && gameObject.activeInHierarchy;
				if (!value && active) Engine.Deactivate(this);
				mEnabled = value;
				if (value && active) Engine.Activate(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Engine.Advance(c);
			if (!c.done) Engine.routines.Add(c);
			return c;
		}

		/// <summary>Stops the coroutine that StartCoroutine was given this enumerator for.</summary>
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in Engine.routines) if (c.owner == this && c.stack.Last() == routine) c.done = true;
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { at = Time.time + time, rate = repeatRate, target = this, method = methodName });
		}
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				bool wasActive = gameObject.activeInHierarchy;
				mParent?.children.Remove(this);
				// Reparenting here keeps localPosition, so the world position moves with the new
				// parent. Unity's parent setter keeps the world position, rotation and scale, and
				// changes the local ones instead.
				mParent = value;
				mParent?.children.Add(this);
				if (wasActive != gameObject.activeInHierarchy) Engine.Propagate(gameObject, !wasActive);
			}
		}

		public Vector3 position
		{
			// World position here only adds up the parents' positions and ignores their rotation
			// and scale, which Unity applies.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>
		/// rotation is only the local rotation in this stub; in Unity it composes the parents'
		/// rotations.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool keep, asset;
		bool mActive = true;

		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			comps.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// In this stub a component's name is a copy taken once, so it does not follow later
			// renames of its GameObject. In Unity, Component.name reads and writes the
			// GameObject's name.
			c.name = name;
			comps.Add(c);
			if (activeInHierarchy) Engine.Activate(c);
			return c;
		}

		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }
		/// <summary>This object's and its active children's components of that type.</summary>
		public T[] GetComponentsInChildren<T>() { return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray(); }

		/// <summary>Awake and OnEnable run on the first activation, OnDisable on the way out.</summary>
		public void SetActive(bool value)
		{
			if (mActive == value) return;
			bool was = activeInHierarchy;
			mActive = value;
			if (was != activeInHierarchy) Engine.Propagate(this, !was);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the method on every component that has it; an inactive object gets nothing.</summary>
		internal bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in comps.ToArray())
			{
				if (c is MonoBehaviour b && b && Engine.Call(b, methodName, value, true)) received = true;
			}
			return received;
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform t in transform.children.ToArray())
				foreach (GameObject g in t.gameObject.Tree()) yield return g;
		}

		internal void DestroyTree()
		{
			if (!this) return;
			if (activeInHierarchy) Engine.Propagate(this, false);
			transform.parent?.children.Remove(transform);
			foreach (GameObject g in Tree().ToList())
			{
				g.destroyed = true;
				g.comps.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(g);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, mActive = false };
			go.transform.parent = parent;
			// A clone here takes the local position and scale but keeps the identity local
			// rotation, where Unity copies the rotation too.
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			foreach (Component c in comps.Where(c => !(c is Transform)))
			{
				// Components are copied field by field, so their references to objects inside the
				// copied hierarchy still point at the originals. Unity redirects such references
				// to the clones.
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = go;
				if (copy is Behaviour b) { b.awoken = false; b.started = false; }
				go.comps.Add(copy);
			}
			foreach (Transform t in transform.children.ToArray()) t.gameObject.Clone(go.transform);
			go.SetActive(mActive || asset);
			return go;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>
	/// The host side, which the engine itself would drive: frames, scene loading, pressed keys and
	/// quitting. It is no part of Unity's API.
	/// </summary>
	public static class Engine
	{
		internal class Timer { public float at, rate = -1f; public MonoBehaviour target; public string method; public Object victim; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;

		/// <summary>Builds scene N when Application.LoadLevel(N) or LoadLevelAsync(N) runs.</summary>
		public static Action<int> SceneBuilder;
		/// <summary>The keys held during the next frame.</summary>
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		/// <summary>The folder that Application.persistentDataPath names.</summary>
		public static string DataPath = System.IO.Path.Combine(Environment.CurrentDirectory, "data");
		public static bool QuitCalled { get; internal set; }
		public static int LoadedLevel { get; private set; } = -1;
		/// <summary>Exceptions that scripts threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>The lines that Debug printed.</summary>
		public static readonly List<string> Log = new List<string>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Destroys every object and forgets all state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) { g.keep = false; g.DestroyTree(); }
			routines.Clear(); timers.Clear(); Keys.Clear(); Exceptions.Clear(); Log.Clear();
			pendingLevel = -1; pendingOperation = null; QuitCalled = false; LoadedLevel = -1;
			Time.time = 0f;
			PlayerPrefs.loadedFrom = null;
		}

		/// <summary>Loads scene N now: what DontDestroyOnLoad did not keep is destroyed first.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) g.DestroyTree();
			LoadedLevel = level;
			SceneBuilder?.Invoke(level);
		}

		internal static void RequestLevel(int level, AsyncOperation op) { pendingLevel = level; pendingOperation = op; }

		/// <summary>One frame: Start, Update, timers, coroutines, then a requested scene load.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && b && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start", null, false); }
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null, false);
			}
			foreach (Timer t in timers.ToArray())
			{
				if (t.at > Time.time) continue;
				if (t.rate > 0f) t.at += t.rate; else timers.Remove(t);
				if (t.victim != null) Object.Destroy(t.victim);
				else if (t.target) Call(t.target, t.method, null, false);
				else timers.Remove(t);
			}
			foreach (Coroutine c in routines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Ready(c)) Advance(c);
				if (c.done) routines.Remove(c);
			}
			Keys.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				AsyncOperation op = pendingOperation;
				pendingLevel = -1;
				LoadLevel(level);
				if (op != null) op.isDone = true;
			}
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
				case Coroutine k: return k.done;
				default: return true;
			}
		}

		internal static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); c.done = true; return; }
				if (!more)
				{
					c.stack.Pop();
					c.done = c.stack.Count == 0;
					continue;
				}
				if (e.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = e.Current;
				if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
				return;
			}
		}

		/// <summary>Calls a message method (private too); a method that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value, bool withValue)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			try
			{
				object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
				if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
			}
			catch (Exception ex) { Report(ex is TargetInvocationException t ? t.InnerException : ex); }
			return true;
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			}
			return methods[(type, name)] = found;
		}

		static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.ToObject(type, System.Convert.ToInt32(value));
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static void Report(Exception ex)
		{
			Exceptions.Add(ex);
			Debug.LogError(ex);
		}

		internal static void Propagate(GameObject go, bool on)
		{
			foreach (Component c in go.comps.ToArray())
			{
				if (on) Activate(c); else Deactivate(c);
			}
			foreach (Transform t in go.transform.children.ToArray())
			{
				if (t.gameObject.activeSelf) Propagate(t.gameObject, on);
			}
			if (!on)
			{
				foreach (Coroutine r in routines) if (r.owner.gameObject == go) r.done = true;
				routines.RemoveAll(r => r.done);
			}
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour b) || !b) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		internal static void Deactivate(Component c)
		{
			if (c is MonoBehaviour b && b && b.awoken && b.enabled) Call(b, "OnDisable", null, false);
		}
	}
}

// Stand-in for the Unity engine: the host API (frames, input, scenes, prefabs) and the frame loop behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Drawn
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public bool Enabled;
	}

	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object wait;
			public double resumeAt;
			public int frame;
			public bool done;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float repeat;
		}

		/// <summary>
		/// Every frame lasts a fixed thirtieth of a second here, unlike Unity, where deltaTime
		/// follows the real time each frame took.
		/// </summary>
		const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object obj, double at)> delayedDestroys = new List<(Object, double)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static double now;
		internal static int assetDepth, suspendWake;
		internal static int pendingScene = -1;
		static bool inFrame;
		static string activeScene;
		static List<Drawn> screen = new List<Drawn>();

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
			foreach (Object a in assets.Values) a.destroyed = true;
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); delayedDestroys.Clear();
			scenes.Clear(); prefabBuilders.Clear(); assets.Clear();
			now = 0; assetDepth = 0; suspendWake = 0; pendingScene = -1; inFrame = false; activeScene = null;
			Time.deltaTime = 0; Time.timeScale = 1; Time.realtimeSinceStartup = 0; Time.frameCount = 0;
			PlayerPrefs.Clear();
			Input.Reset();
			GUI.Reset();
			Random.Reset();
			screen = new List<Drawn>();
		}

		public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; assets.Remove(path); }

		public static void LoadScene(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) throw new ArgumentException("No scene registered as " + name);
			RequestScene(index);
		}

		public static string ActiveScene { get { return activeScene; } }

		public static string PrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.Load(); }
		}

		public static IReadOnlyList<Drawn> Screen { get { return screen; } }

		public static void Frame()
		{
			inFrame = true;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			// Real time also advances by the fixed frame time, without Time.timeScale, rather than
			// by the wall clock as in Unity.
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			Input.NextFrame();

			RunStarts();
			// Only Update is sent in this loop; Unity also sends FixedUpdate and LateUpdate each
			// frame.
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.destroyed && b.started && b.isActiveAndEnabled) Send(b, "Update");
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed && g.GetComponent<Animation>() is Animation a) a.Advance(Time.deltaTime);
			RunRoutines();
			RunInvokes();
			foreach (var d in delayedDestroys.ToList())
				if (now + 1e-6 >= d.at) { delayedDestroys.Remove(d); DestroyNow(d.obj); }
			RunStarts();
			RunGUI();

			inFrame = false;
			if (pendingScene >= 0) { int index = pendingScene; pendingScene = -1; DoLoadScene(index); }
		}

		public static void Wait(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds * 30 - 1e-6));
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Click(float x, float y) { Input.QueueClick(x, y); }
		public static void Type(string text) { Input.At(0).typed += text; }
		public static void Key(KeyCode key) { Input.At(0).keys.Add(key); }
		public static void Swipe(float x1, float y1, float x2, float y2)
		{
			int frames = Input.QueueSwipe(x1, y1, x2, y2);
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Pause(bool paused)
		{
			SendAll("OnApplicationPause", paused);
			SendAll("OnApplicationFocus", !paused);
		}

		public static void Quit()
		{
			SendAll("OnApplicationQuit");
			// Then every object goes, DontDestroyOnLoad ones too, before the prefs are written.
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed && (object)g.transform._parent == null) DestroyNow(g);
			PlayerPrefs.Save();
		}

		// ---- scenes and assets ----

		internal static void RequestScene(int index)
		{
			if (inFrame) pendingScene = index;
			else DoLoadScene(index);
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

		static void DoLoadScene(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene " + index + " is not registered"); return; }
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed && (object)g.transform._parent == null && !g.dontDestroy) DestroyNow(g);
			activeScene = scenes[index].name;
			suspendWake++;
			try { scenes[index].build(); }
			finally { suspendWake--; }
			WakeAll();
		}

		internal static Object LoadAsset(string path, Type type)
		{
			string key = prefabBuilders.ContainsKey(path) ? path : path + "|" + type.Name;
			if (!assets.TryGetValue(key, out Object asset))
			{
				assetDepth++;
				try
				{
					if (prefabBuilders.TryGetValue(path, out Func<GameObject> build)) asset = build();
					else asset = Placeholder(path, type);
				}
				finally { assetDepth--; }
				if ((object)asset != null) assets[key] = asset;
			}
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		// An unregistered path gives a blank asset named after the file: a texture, or an empty
		// GameObject under Prefabs/ when the caller names no type.
		static Object Placeholder(string path, Type type)
		{
			// Unity's Resources.Load gives null for a path with no asset, where this stub makes a
			// blank one.
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object)) type = path.StartsWith("Prefabs/", StringComparison.OrdinalIgnoreCase) ? typeof(GameObject) : typeof(Texture2D);
			if (type == typeof(GameObject)) return new GameObject(name);
			if (type == typeof(TextAsset)) return new TextAsset("") { name = name };
			if (type.IsAssignableFrom(typeof(Texture2D))) return new Texture2D(2, 2) { name = name };
			return null;
		}

		internal static Object Clone(Object original)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if ((object)source == null) return original.CloneAsset();
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			suspendWake++;
			try
			{
				copy = CopyTree(source, null, map);
				copy._name = source._name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			}
			finally { suspendWake--; }
			WakeAll();
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source._name) { active = source.active, tag = source.tag };
			map[source] = g;
			map[source.transform] = g.transform;
			if ((object)parent != null) g.transform.SetParent(parent, false);
			g.transform._localPosition = source.transform._localPosition;
			g.transform._localRotation = source.transform._localRotation;
			g.transform._localScale = source.transform._localScale;
			foreach (Component c in source.comps)
				if (!(c is Transform)) map[c] = g.Attach(c.GetType());
			foreach (Transform child in source.transform.children) CopyTree(child.go, g.transform, map);
			return g;
		}

		// Public fields of game components (all fields of engine ones) are copied; references into
		// the copied hierarchy point to the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb) ((Behaviour)to)._enabled = fb._enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields marked with SerializeField are skipped here, though Unity
					// copies them on Instantiate, and public fields of types Unity cannot
					// serialize are copied here, though Unity leaves them out.
					if (!engine && !f.IsPublic) continue;
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					else if (value is Array arr)
					{
						var copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
						value = copy;
					}
					f.SetValue(to, value);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			// A Transform given on its own is ignored silently below, while Unity refuses it with
			// a logged error.
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.go);
				bool wasActive = g.activeInHierarchy;
				foreach (Component c in g.comps.ToList()) DestroyComponent(c, wasActive);
				g.destroyed = true;
				objects.Remove(g);
				if ((object)g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
			}
			else if (obj is Transform) { }
			else if (obj is Component c) { DestroyComponent(c, c.go.activeInHierarchy); c.go.comps.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool wasActive)
		{
			if (c is MonoBehaviour b)
			{
				if (b.awoken && wasActive && b._enabled) Send(b, "OnDisable");
				if (b.awoken) Send(b, "OnDestroy");
				behaviours.Remove(b);
				StopRoutines(b);
				invokes.RemoveAll(i => i.owner == b);
			}
			c.destroyed = true;
		}

		// ---- messages ----

		internal static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			if (b._enabled && !b.destroyed && b.go.activeInHierarchy) Send(b, "OnEnable");
		}

		static void WakeAll()
		{
			foreach (MonoBehaviour b in behaviours.ToList())
				if (!b.awoken && !b.destroyed && b.go.activeInHierarchy) Wake(b);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (b.started || !b.awoken || b.destroyed || !b.isActiveAndEnabled) continue;
				b.started = true;
				if (Send(b, "Start") is IEnumerator e) StartRoutine(b, e);
			}
		}

		static void SendAll(string message, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.awoken && !b.destroyed && b.go.activeInHierarchy) Send(b, message, args);
		}

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (methods.TryGetValue((type, name, argCount), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
			return methods[(type, name, argCount)] = m;
		}

		// Calls a message method if the behaviour has one; an exception is logged and the frame goes on.
		internal static object Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// ---- coroutines and invokes ----

		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner).ToList()) { r.done = true; routines.Remove(r); }
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return new Coroutine { routine = r };
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); break; }
				if (!moved) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.wait = y;
				r.frame = Time.frameCount;
				if (y is WaitForSeconds w) r.resumeAt = now + w.seconds;
				return;
			}
			r.done = true;
			routines.Remove(r);
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
			{
				// A routine resumes at the earliest in the frame after it yielded.
				if (r.done || !routines.Contains(r) || r.frame >= Time.frameCount) continue;
				bool ready = r.wait is WaitForSeconds ? now + 1e-6 >= r.resumeAt
					: r.wait is WWW www ? www.isDone
					: r.wait is Coroutine c ? c.routine.done
					: true;
				if (ready) Step(r);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToList())
			{
				if (now + 1e-6 < i.at || !invokes.Contains(i)) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (i.owner.destroyed || !i.owner.go.activeInHierarchy) continue;
				if (FindMethod(i.owner.GetType(), i.method, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Send(i.owner, i.method);
			}
		}

		// ---- IMGUI pass ----

		static void RunGUI()
		{
			var calls = behaviours.Where(b => !b.destroyed && b.started && b.isActiveAndEnabled && FindMethod(b.GetType(), "OnGUI", 0) != null)
				.OrderBy(b => b.guiDepth).ToList();
			var drawn = new List<(MonoBehaviour b, List<Drawn> items)>();
			GUI.BeginFrame();
			foreach (MonoBehaviour b in calls)
			{
				if (b.destroyed || !b.isActiveAndEnabled) continue;
				List<Drawn> items = GUI.BeginBehaviour(b);
				// OnGUI runs once per frame here; Unity calls it several times a frame, once for
				// layout and once for each event, repaint included.
				Send(b, "OnGUI");
				GUI.EndBehaviour(b);
				drawn.Add((b, items));
			}
			GUI.EndFrame();
			// The front-most script (lowest GUI.depth) gets the click first but is listed last.
			screen = drawn.Select((d, i) => (d, i)).OrderByDescending(x => x.d.b.guiDepth).ThenBy(x => behaviours.IndexOf(x.d.b))
				.SelectMany(x => x.d.items).ToList();
		}
	}
}

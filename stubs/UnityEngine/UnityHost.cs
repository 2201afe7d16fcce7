// Stand-in for the Unity player loop: the host program registers scene builders, sets input and
// runs frames; UnityHost sends the lifecycle messages, runs invokes, coroutines and physics, and
// loads scenes. Settings (seed, device id, PlayerPrefs file, platform) belong to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Physics2D steps once per frame with the scaled frame time, and FixedUpdate and LateUpdate
	/// are never sent, whereas Unity runs physics and FixedUpdate at fixed intervals and calls
	/// LateUpdate after Update.
	/// </summary>
	public static class UnityHost
	{
		public static int Seed = 1;
		public static string DeviceId = "device-1";
		public static string PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "pogo-playerprefs.txt");
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static TextWriter Output = Console.Out;
		public static readonly List<string> Log = new List<string>();
		public static bool QuitRequested;
		public const float FrameTime = 1f / 60f;

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		public static IEnumerable<GameObject> AllObjects { get { return Objects.ToList(); } }
		static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static bool building;
		static readonly List<GameObject> built = new List<GameObject>();
		internal static double time, realtime;
		internal static int frame;
		static AsyncOperation pendingLoad;

		class InvokeEntry { public MonoBehaviour owner; public string name; public double due; public float repeat; }
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		class DestroyEntry { public Object target; public double due; }
		static readonly List<DestroyEntry> destroys = new List<DestroyEntry>();

		/// <summary>Forgets every object, scene, invoke and setting of a previous run.</summary>
		public static void Reset()
		{
			foreach (var g in Objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			Objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); scenes.Clear();
			time = realtime = 0; frame = 0; pendingLoad = null; QuitRequested = false;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Input.Reset();
			PlayerPrefs.Reset();
			Random.Reset(Seed);
			Application.loadedLevel = 0;
			Application.ClearLogHandlers();
			Log.Clear();
		}

		public static void RegisterScene(int buildIndex, Action builder) { scenes[buildIndex] = builder; }

		/// <summary>Loads a scene now: everything not kept is destroyed, the builder runs, then Awake/OnEnable.</summary>
		public static void LoadScene(int buildIndex)
		{
			foreach (var g in Objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			Application.loadedLevel = buildIndex;
			building = true;
			built.Clear();
			try { scenes[buildIndex](); }
			finally { building = false; }
			foreach (var g in built.ToList())
				if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Awaken(c);
			built.Clear();
			DestroyDue();
		}

		static void DestroyDue()
		{
			foreach (var d in destroys.Where(d => d.due <= time + 1e-4).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
		}

		internal static void Register(GameObject g)
		{
			Objects.Add(g);
			if (building) built.Add(g);
		}

		// Unity's serializer leaves no serialized string, array, list or curve null.
		internal static void SetSerializedDefaults(Component c)
		{
			if (c.GetType().Namespace != null && c.GetType().Namespace.StartsWith("UnityEngine")) return;
			// Only null string, array, List<T> and AnimationCurve fields are filled, public
			// [NonSerialized] fields included; Unity's serializer also creates instances for null
			// fields of serializable classes and leaves non-serialized fields alone.
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (ft == typeof(AnimationCurve)) f.SetValue(c, new AnimationCurve());
				}
		}

		internal static void ComponentAdded(Component c)
		{
			if (!building && c.gameObject.activeInHierarchy) Awaken(c);
		}

		static void Awaken(Component c)
		{
			c.OnActivated();
			if (c is Behaviour beh)
			{
				if (!beh.awoken)
				{
					beh.awoken = true;
					behaviours.Add(beh);
					Call(beh, "Awake");
				}
				if (beh.enabled && !beh.destroyed && beh.gameObject.activeInHierarchy) Call(beh, "OnEnable");
			}
		}

		/// <summary>Runs Awake/OnEnable at once for a newly made (instantiated) tree.</summary>
		internal static void Wake(GameObject root)
		{
			if (building) return;
			foreach (var g in Tree(root).ToList())
				if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Awaken(c);
		}

		static IEnumerable<GameObject> Tree(GameObject g)
		{
			yield return g;
			foreach (var child in g.transform.children.ToList())
				foreach (var d in Tree(child.gameObject)) yield return d;
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (building) return;
			foreach (var d in Tree(g).ToList())
			{
				if (d != g && (!d.isActive || !IsActiveAbove(d, g))) continue;
				foreach (var c in d.components.ToList())
				{
					if (nowActive) Awaken(c);
					else if (c is Behaviour b && b.awoken)
					{
						if (b.enabled) Call(b, "OnDisable");
						if (b is MonoBehaviour m) StopCoroutines(m, null);
					}
				}
			}
		}
		static bool IsActiveAbove(GameObject d, GameObject top)
		{
			for (var t = d.transform.parent; t != null && t.gameObject != top; t = t.parent)
				if (!t.gameObject.isActive) return false;
			return true;
		}

		internal static void ScheduleDestroy(Object o, float t) { destroys.Add(new DestroyEntry { target = o, due = time + t }); }

		/// <summary>
		/// Destroyed behaviours get OnDisable but never OnDestroy, which Unity sends to each
		/// destroyed behaviour whose object had been active.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			if (o is GameObject g)
			{
				bool wasActive = g.activeInHierarchy;
				foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in g.components.ToList())
				{
					if (wasActive && c is Behaviour b && b.awoken && b.enabled) Call(b, "OnDisable");
					c.destroyed = true;
				}
				g.transform.parent?.children.Remove(g.transform);
				g.destroyed = true;
				Objects.Remove(g);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.RemoveAll(r => r.owner.destroyed);
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static MethodInfo FindMethod(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methods.TryGetValue(key, out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[key] = m;
		}

		internal static void Call(Component target, string name) { CallForResult(target, name, null, false); }

		internal static object CallForResult(Component target, string name, object arg, bool hasArg)
		{
			MethodInfo m = hasArg ? FindMethod(target.GetType(), name, 1) ?? FindMethod(target.GetType(), name, 0) : FindMethod(target.GetType(), name, 0) ?? FindMethod(target.GetType(), name, 1);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) };
			try
			{
				object r = m.Invoke(target, args);
				// An IEnumerator returned by Awake runs as a coroutine here too; Unity runs only a
				// Start that returns IEnumerator as a coroutine.
				if (r is IEnumerator e && (name == "Start" || name == "Awake") && target is MonoBehaviour mb) StartCoroutine(mb, e, null);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
			return null;
		}

		static object ConvertArg(object arg, Type t)
		{
			if (arg == null || t.IsInstanceOfType(arg)) return arg;
			try { return Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture); } catch { return arg; }
		}

		/// <summary>
		/// A message that no behaviour handles is dropped silently, whereas Unity's SendMessage by
		/// default logs an error when there is no receiver.
		/// </summary>
		internal static void SendMessage(GameObject g, string name, object arg, bool hasArg)
		{
			foreach (var c in g.components.ToList())
				if (c is MonoBehaviour && !c.destroyed) CallForResult(c, name, arg, hasArg);
		}

		/// <summary>Sends a message to the enabled behaviours of an active object (physics callbacks).</summary>
		internal static void Message(GameObject g, string name, object arg)
		{
			// Only enabled behaviours with a one-parameter handler get physics messages; Unity
			// also sends collision and trigger messages to disabled behaviours.
			if (Object.IsNull(g) || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToList())
				if (c is MonoBehaviour b && !b.destroyed && b.enabled && FindMethod(b.GetType(), name, 1) != null) CallForResult(b, name, arg, true);
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, name = name, due = time + delay, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (name == null || i.name == name));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string name) { return invokes.Any(i => i.owner == (object)owner && i.name == name); }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (var co in coroutines.Where(c => c.owner == (object)owner && (name == null || c.name == name)).ToList())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}
		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			object y = co.routine.Current;
			co.waitingFor = null;
			co.resumeTime = 0;
			co.resumeFrame = frame + 1;
			// Only WaitForSeconds, Coroutine and IEnumerator yields wait longer; any other yielded
			// object resumes on the next frame, where Unity keeps a CustomYieldInstruction waiting
			// while keepWaiting is true and resumes after WaitForEndOfFrame later in the same
			// frame.
			if (y is WaitForSeconds w) co.resumeTime = time + w.seconds;
			else if (y is Coroutine c) co.waitingFor = c;
			else if (y is IEnumerator e) co.waitingFor = StartCoroutine(co.owner, e, null);
		}

		// ---- the frame ----
		/// <summary>Runs one frame of 1/60 s: physics, Start, Update, invokes, coroutines, destroys, loads.</summary>
		public static void Frame()
		{
			frame++;
			realtime += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			Input.BeginFrame();
			if (Time.deltaTime > 0) Physics2D.Step(Time.deltaTime);

			var list = behaviours.ToList();
			foreach (var b in list)
				if (Live(b) && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in list)
				if (Live(b) && b.started) Call(b, "Update");

			foreach (var inv in invokes.Where(i => i.due <= time + 1e-4).ToList())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.repeat >= 0) inv.due += Math.Max(inv.repeat, 1e-4f); else invokes.Remove(inv);
				if (!inv.owner.destroyed) Call(inv.owner, inv.name);
			}

			foreach (var co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) continue;
				if (co.waitingFor != null ? co.waitingFor.done : frame >= co.resumeFrame && time + 1e-4 >= co.resumeTime) Step(co);
			}

			DestroyDue();
			behaviours.RemoveAll(b => b.destroyed);

			if (pendingLoad != null && pendingLoad.allowSceneActivation)
			{
				var op = pendingLoad;
				pendingLoad = null;
				LoadScene(op.scene);
				op.isDone = true;
			}
			Input.EndFrame();
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy && b is MonoBehaviour;
		}

		/// <summary>Runs frames for the given number of seconds of real (unscaled) time.</summary>
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		internal static AsyncOperation RequestLoad(int scene)
		{
			pendingLoad = new AsyncOperation { scene = scene };
			return pendingLoad;
		}
		internal static bool Loading { get { return pendingLoad != null; } }
	}
}

// Stand-in for the Unity engine (host, not rebuilt): the host side of the engine — object registry, messages, frame loop,
// coroutines, Invoke, the destroy queue, building mode, prefabs and scene loads. Driven by the host program and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Stubs
{
	public static partial class Engine
	{
		public static bool Building => building > 0;
		public static Action<string> SceneBuilder { get; set; }
		public static List<string> BuildScenes { get; } = new List<string>();
		public static TextWriter LogWriter { get; set; } = Console.Out;
		public static List<string> Logs { get; } = new List<string>();
		public static List<string> Errors { get; } = new List<string>();
		public static event Action AfterUpdate, OnReset;

		// Where an object lives: the active scene, the DontDestroyOnLoad scene, or the assets (prefabs).
		internal const int InScene = 0, Kept = 1, Asset = 2;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static Scene activeScene = new Scene("", -1);
		internal static string pendingScene;
		internal static bool inFixed;
		/// <summary>
		/// Every Frame adds exactly this much time, whereas a Unity frame lasts as long as it
		/// really takes, so time here depends only on how many frames have run.
		/// </summary>
		const float FrameTime = 0.02f; // one frame, unscaled
		static int building;
		static double fixedAccum;
		static readonly List<UnityEngine.Coroutine> coroutines = new List<UnityEngine.Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(UnityEngine.Object obj, double due)> doomed = new List<(UnityEngine.Object, double)>();
		// Enabled before their Start ran, in that order.
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();

		// All live scene objects (active or not, DontDestroyOnLoad included, prefabs excluded), in creation order.
		internal static IEnumerable<GameObject> SceneObjects => objects.Where(g => g.where != Asset).ToArray();

		public static GameObject Find(string name) => objects.FirstOrDefault(g => g.where != Asset && g.name == name);

		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name);
			g.where = Asset;
			return g;
		}

		/// <summary>
		/// While any Build runs, Wake and Refresh do nothing, so objects and components made inside
		/// get no Awake or OnEnable until the outermost Build ends and every object is refreshed;
		/// Unity calls Awake as soon as an active object is created or a component is added.
		/// </summary>
		public static void Build(Action build)
		{
			building++;
			try { build?.Invoke(); }
			finally { building--; }
			if (building == 0)
				foreach (GameObject g in objects.ToArray()) Refresh(g, false);
		}

		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject g in objects.ToArray())
				if (g.where == InScene && g.tr.par == null) DestroyNow(g);
			activeScene = new Scene(name, BuildScenes.IndexOf(name));
			Build(() => SceneBuilder?.Invoke(name));
			SceneManager.Loaded();
		}

		public static void Reset(int seed = 0)
		{
			building = 0;
			inFixed = false;
			foreach (GameObject g in objects.ToArray())
				if (g.tr.par == null) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); toStart.Clear();
			Physics2D.Clear();
			pendingScene = null;
			activeScene = new Scene("", -1);
			fixedAccum = 0;
			Time.Clear();
			Input.Clear();
			PointerOverUI = QuitRequested = Mouse = false;
			Resources.Clear();
			UnityEngine.Random.InitState(seed);
			PlayerPrefs.Reload();
			AudioListener.Clear();
			Logs.Clear(); Errors.Clear();
			OnReset?.Invoke();
		}

		public static void Run(float seconds)
		{
			for (double end = Time.real + seconds - 1e-6; Time.real < end;) Frame();
		}

		public static void Frame()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			RunStarts();
			for (fixedAccum += Time.dt; fixedAccum >= Time.fixedDeltaTime - 1e-6; fixedAccum -= Time.fixedDeltaTime)
			{
				inFixed = true;
				try
				{
					RunStarts();
					Pass("FixedUpdate");
					Physics2D.Step(Time.fixedDeltaTime);
				}
				finally { inFixed = false; }
			}
			RunStarts();
			Pass("Update");
			Resume(false);
			RunInvokes();
			Pass("LateUpdate");
			try { AfterUpdate?.Invoke(); }
			catch (Exception e) { Debug.LogException(e); }
			// With no rendering, WaitForEndOfFrame resumes right after LateUpdate and the host's
			// AfterUpdate, where Unity resumes it after the frame is rendered.
			Resume(true);
			foreach (var d in doomed.ToArray())
				if (Time.t + 1e-6 >= d.due) { doomed.Remove(d); DestroyNow(d.obj); }
			if (pendingScene != null) LoadScene(pendingScene);
			Input.EndFrame();
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), (MethodInfo m, bool arg)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();

		// The most-derived method of that name (any visibility), without parameters or, for the physics messages, with one.
		internal static MethodInfo Method(Type type, string name, out bool withArg)
		{
			if (!methods.TryGetValue((type, name), out var found))
			{
				Type argType = name.StartsWith("OnTrigger") ? typeof(Collider2D) : name.StartsWith("OnCollision") ? typeof(Collision2D) : null;
				for (Type t = type; found.m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
						ParameterInfo[] ps = mi.GetParameters();
						if (ps.Length == 0 && found.m == null) found = (mi, false);
						else if (argType != null && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(argType)) found = (mi, true);
					}
				methods[(type, name)] = found;
			}
			withArg = found.arg;
			return found.m;
		}

		// Sends a message to a MonoBehaviour that has the method; an exception is logged and the caller goes on.
		internal static void Send(Component c, string name, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = Method(c.GetType(), name, out bool withArg);
			if (m == null) return;
			try { m.Invoke(c, withArg ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		// ---- activation (Awake / OnEnable / OnDisable) ----

		internal static List<GameObject> Tree(GameObject g, List<GameObject> into = null)
		{
			into ??= new List<GameObject>();
			into.Add(g);
			foreach (Transform k in g.tr.kids.ToArray()) Tree(k.go, into);
			return into;
		}

		internal static void SetWhere(GameObject g, int where)
		{
			foreach (GameObject o in Tree(g)) o.where = where;
		}

		// Brings the messages of an object (and its children) in line with its active state.
		internal static void Refresh(GameObject g, bool deep = true)
		{
			if (Building) return;
			foreach (GameObject o in deep ? Tree(g) : new List<GameObject> { g })
				foreach (Component c in o.comps.ToArray()) Wake(c);
		}

		internal static void Wake(Component c)
		{
			if (Building || c.destroyed || c.dying || c.go == null || c.go.dying) return;
			GameObject g = c.go;
			Behaviour b = c as Behaviour;
			if (g.where != Asset && g.activeInHierarchy)
			{
				if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
				if (b != null && b.on && !b.live && g.activeInHierarchy && !c.destroyed)
				{
					b.live = true;
					if (b is MonoBehaviour m && !m.started) toStart.Add(m);
					Send(c, "OnEnable");
				}
				else if (b != null && !b.on && b.live) { b.live = false; Send(c, "OnDisable"); }
			}
			else
			{
				if (b != null && b.live) { b.live = false; Send(c, "OnDisable"); }
				if (!g.activeInHierarchy) StopCoroutines(c);
			}
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.comps)
					if (c is MonoBehaviour b && b.live) list.Add(b);
			return list;
		}

		// Start for those enabled since, including those enabled by a Start.
		static void RunStarts()
		{
			for (int i = 0; i < toStart.Count; i++)
			{
				MonoBehaviour b = toStart[i];
				if (b.live && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }
			}
			toStart.Clear();
		}

		static void Pass(string name)
		{
			foreach (MonoBehaviour b in Live())
				if (b.live && b.started && !b.destroyed) Send(b, name);
		}

		// ---- destroying ----

		internal static void Destroy(UnityEngine.Object obj, float t) => doomed.Add((obj, Time.t + t));

		internal static void DestroyNow(UnityEngine.Object obj)
		{
			if (!obj || obj.dying) return;
			if (obj is GameObject g)
			{
				List<GameObject> tree = Tree(g);
				foreach (GameObject o in tree) o.dying = true;
				foreach (GameObject o in tree)
					foreach (Component c in o.comps.ToArray())
						if (c is Behaviour b && b.live) { b.live = false; Send(c, "OnDisable"); }
				foreach (GameObject o in tree)
					foreach (Component c in o.comps.ToArray())
						if (c.awoken) Send(c, "OnDestroy");
				g.tr.par?.kids.Remove(g.tr);
				g.tr.par = null;
				foreach (GameObject o in tree)
				{
					objects.Remove(o);
					o.destroyed = true;
					foreach (Component c in o.comps) c.destroyed = true;
				}
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c)
			{
				c.dying = true;
				if (c is Behaviour b && b.live) { b.live = false; Send(c, "OnDisable"); }
				if (c.awoken) Send(c, "OnDestroy");
				c.go?.comps.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// ---- coroutines (they stop when the owner is destroyed or its object deactivated) ----

		internal static UnityEngine.Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			// During a Build, a coroutine starts on an inactive object without this error, which
			// Unity logs whenever the object is inactive.
			if (!Building && (owner.go == null || owner.go.where == Asset || !owner.go.activeInHierarchy))
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new UnityEngine.Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void StopCoroutines(Component owner)
		{
			foreach (UnityEngine.Coroutine c in coroutines) if (c.owner == (object)owner) c.done = true;
		}

		// Runs a coroutine to its next yield. A yielded IEnumerator runs in place of its parent, which goes on when it ends.
		static void Advance(UnityEngine.Coroutine c)
		{
			try
			{
				while (true)
				{
					if (!c.routine.MoveNext())
					{
						if (c.parents.Count == 0) { c.done = true; return; }
						c.routine = c.parents.Pop();
					}
					else if (c.routine.Current is IEnumerator inner) { c.parents.Push(c.routine); c.routine = inner; }
					else break;
				}
			}
			catch (Exception ex) { c.done = true; Debug.LogException(ex); return; }
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds w) c.until = Time.t + w.seconds;
		}

		// After Update: those waiting for a next frame or for their seconds; at the end of the frame: WaitForEndOfFrame.
		static void Resume(bool endOfFrame)
		{
			foreach (UnityEngine.Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (endOfFrame ? c.wait is WaitForEndOfFrame
					: !(c.wait is WaitForEndOfFrame) && Time.frameCount > c.frame && (!(c.wait is WaitForSeconds) || Time.t + 1e-6 >= c.until))
					Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Invoke ----

		internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.t + time));

		static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
				if (Time.t + 1e-6 >= i.due)
				{
					invokes.Remove(i);
					if (i.owner) Send(i.owner, i.method);
				}
		}
	}
}

// Stand-in for the Unity engine's player loop (UnityEngine): EngineHost (the frame loop a host drives: scenes, Step,
// Reset), Time, MonoBehaviour (messages by name, coroutines, Invoke, print), Coroutine, YieldInstruction, WaitForSeconds.
// Frame order of Step: Start; FixedUpdate + physics (if timeScale > 0); time advances, Invokes, coroutines;
// Update, LateUpdate; destroys and a requested scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
		static int pendingScene = -1;
		internal static int frame;
		internal static bool inFixed;
		const double Eps = 1e-6;

		class Invocation { public MonoBehaviour owner; public string name; public double due; }

		/// <summary>Destroys every object at once and clears all engine state (time 0, timeScale 1, empty
		/// in-memory PlayerPrefs, Input cleared, Random seeded with 0, no scenes).</summary>
		public static void Reset()
		{
			DestroyAll();
			scenes.Clear();
			Time.now = 0; Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
			frame = 0;
			PlayerPrefs.Load(null);
			Input.Clear();
			Random.InitState(0);
		}

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>At once: destroys every existing object, then runs the scene's builder.</summary>
		public static void LoadScene(int index)
		{
			DestroyAll();
			if (scenes.TryGetValue(index, out Action build)) build();
			else Console.Error.WriteLine("LoadScene: scene " + index + " is not registered");
		}

		internal static AsyncOperation RequestScene(int index)
		{
			var op = new AsyncOperation();
			pendingScene = index;
			sceneOps.Add(op);
			return op;
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

		/// <summary>One frame: one fixed step of Time.fixedDeltaTime, scaled by Time.timeScale.</summary>
		public static void Step()
		{
			frame++;
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.started || !b.awoken || !b.Live) continue;
				b.started = true;
				if (Send(b, "Start", null) is IEnumerator e) b.StartCoroutine(e);
			}
			if (Time.timeScale > 0f)
			{
				inFixed = true;
				try { Each("FixedUpdate"); Physics.Simulate(); }
				finally { inFixed = false; }
			}
			Time.now += Time.fixedDeltaTime * Time.timeScale;
			RunInvokes();
			RunCoroutines();
			Each("Update");
			Each("LateUpdate");
			for (int i = 0; i < destroys.Count; i++)
				if (destroys[i].due <= Time.now + Eps) { Object o = destroys[i].obj; destroys.RemoveAt(i--); DestroyNow(o); }
			if (pendingScene >= 0)
			{
				int s = pendingScene;
				pendingScene = -1;
				AsyncOperation[] ops = sceneOps.ToArray();
				sceneOps.Clear();
				LoadScene(s);
				foreach (AsyncOperation op in ops) { op.isDone = true; op.progress = 1f; }
			}
			Compact();
		}

		static void Each(string message)
		{
			int n = behaviours.Count;
			for (int i = 0; i < n; i++) { MonoBehaviour b = behaviours[i]; if (b.started && b.Live) Send(b, message, null); }
		}

		// Awake, once, for every behaviour in the tree of `g` that is active in the hierarchy.
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && !b.destroyed) { b.awoken = true; Send(b, "Awake", null); }
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf) Wake(child.gameObject);
		}

		internal static void RequestDestroy(Object obj, float t)
		{
			if (obj) destroys.Add((obj, Time.now + t));
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g) { g.transform.Attach(null); Kill(g); }
			else if (o is Transform) Console.Error.WriteLine("Destroy: a Transform can't be destroyed; destroy its GameObject");
			else if (o is Component c) { c.go.components.Remove(c); c.destroyed = true; }
			else o.destroyed = true;
		}
		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) Kill(child.gameObject);
		}

		static void DestroyAll()
		{
			foreach (GameObject g in objects) Kill(g);
			destroys.Clear(); invokes.Clear(); coroutines.Clear(); sceneOps.Clear();
			pendingScene = -1;
			Physics.pairs.Clear();
			Compact();
		}

		static void Compact()
		{
			objects.RemoveAll(x => x.destroyed);
			behaviours.RemoveAll(x => x.destroyed);
			colliders.RemoveAll(x => x.destroyed);
			bodies.RemoveAll(x => x.destroyed);
			invokes.RemoveAll(x => x.owner.destroyed);
			coroutines.RemoveAll(x => x.done || x.owner.destroyed);
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float delay)
		{
			invokes.Add(new Invocation { owner = owner, name = name, due = Time.now + delay });
		}
		static void RunInvokes()
		{
			List<Invocation> ready = invokes.Where(v => !v.owner.destroyed && v.due <= Time.now + Eps && v.owner.gameObject.activeInHierarchy)
				.OrderBy(v => v.due).ToList();
			foreach (Invocation v in ready)
			{
				if (!invokes.Remove(v) || v.owner.destroyed) continue;
				if (Method(v.owner.GetType(), v.name).m == null) Console.Error.WriteLine("Invoke: " + v.owner.GetType().Name + "." + v.name + " couldn't be called");
				else Send(v.owner, v.name, null);
			}
		}

		// Runs a coroutine to its next yield; decides what it waits for.
		internal static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(c.owner, RoutineName(c.routine), e); more = false; }
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			c.frame = frame + 1;
			c.wait = y;
			if (y is WaitForSeconds w) c.due = Time.now + w.seconds;
			else if (y is IEnumerator nested) c.wait = c.owner.StartCoroutine(nested);
		}
		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (frame < c.frame) continue;
				bool ready = c.wait is WaitForSeconds ? Time.now + Eps >= c.due
					: c.wait is Coroutine n ? n.done
					: c.wait is AsyncOperation op ? op.isDone
					: c.wait is WWW www ? www.isDone
					: true;
				if (ready) Advance(c);
			}
			coroutines.RemoveAll(x => x.done);
		}
		// The engine's rule: deactivating an object stops the coroutines of every behaviour that is no longer active.
		internal static void StopInactiveCoroutines()
		{
			foreach (Coroutine c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
		}
		static string RoutineName(IEnumerator r)
		{
			string n = r.GetType().Name;
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		static readonly Dictionary<(Type, string), (MethodInfo m, int args)> methods = new Dictionary<(Type, string), (MethodInfo, int)>();
		internal static (MethodInfo m, int args) Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found.m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(all))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
					int n = mi.GetParameters().Length;
					if (n <= 1) { found = (mi, n); break; }
				}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a message method found by name (0 or 1 parameter); an exception is printed, not thrown.</summary>
		internal static object Send(MonoBehaviour b, string name, object arg)
		{
			var (m, n) = Method(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, n == 0 ? null : new[] { arg }, null); }
			catch (Exception e) { Report(b, name, e); return null; }
		}
		static void Report(MonoBehaviour b, string method, Exception e)
		{
			string first = e.StackTrace?.Split('\n')[0].Trim();
			Console.Error.WriteLine("Exception in " + b.GetType().Name + "." + method + ": " + e.Message + (first != null ? "\n  " + first : ""));
		}
	}

	public static class Time
	{
		internal static double now;
		/// <summary>Scaled seconds since the start (or the last EngineHost.Reset).</summary>
		public static float time { get { return (float)now; } }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>fixedDeltaTime inside FixedUpdate and physics messages; fixedDeltaTime * timeScale elsewhere.</summary>
		public static float deltaTime { get { return EngineHost.inFixed ? fixedDeltaTime : fixedDeltaTime * timeScale; } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double due;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		/// <summary>Runs the routine's first step at once; later steps run after Invokes each frame. It stops when
		/// this behaviour's object is destroyed or deactivated; on an inactive object nothing starts.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("StartCoroutine: " + GetType().Name + " can't start a coroutine: " + gameObject.name + " is inactive");
				return null;
			}
			var c = new Coroutine { owner = this, routine = routine };
			EngineHost.coroutines.Add(c);
			EngineHost.Advance(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			var (m, n) = EngineHost.Method(GetType(), methodName);
			if (m == null || n != 0 || !(m.Invoke(this, null) is IEnumerator e))
			{
				Console.Error.WriteLine("StartCoroutine: " + GetType().Name + "." + methodName + " is not a coroutine");
				return null;
			}
			return StartCoroutine(e);
		}

		/// <summary>Calls the named method after `time` scaled seconds (not while the object is inactive).</summary>
		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}
}

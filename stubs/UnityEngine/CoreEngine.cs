// Stand-in for the Unity engine's player loop: lifecycle calls, coroutines, Invoke, deferred Destroy,
// scene loading through builders the host registers, Application and Time. Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		internal object wait;
		internal float resumeAt;
		internal int frame;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get; internal set; }
		/// <summary>
		/// This stays at 0.9 until the load is done. In Unity, progress climbs from 0 as the scene
		/// loads.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0.9f; } }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = Engine.FrameSeconds;
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// Always false in this stub; in Unity it is true while the game runs inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel(string name) { Engine.pending = new AsyncOperation { scene = name }; }
		public static void LoadLevel(int index) { LoadLevel(Engine.BuildList[index]); }
		/// <summary>
		/// The load finishes at the end of the current frame, just as LoadLevel does. In Unity an
		/// async load runs in the background over several frames.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.pending = new AsyncOperation { scene = name }; }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(Engine.BuildList[index]); }
		/// <summary>
		/// This only raises a flag that stops Engine.Run, and no OnApplicationQuit is sent. Unity
		/// sends OnApplicationQuit to behaviours as the player closes; here the host must call
		/// Engine.ApplicationQuit itself.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
		/// <summary>
		/// The URL is only recorded and logged; nothing is opened, unlike Unity, which hands it to
		/// the system browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); Debug.Log("Application.OpenURL " + url); }
	}

	/// <summary>The host's side of the stand-in engine: the build list, scene builders and the frame loop.</summary>
	public static class Engine
	{
		public const float FrameSeconds = 0.02f;
		public static readonly List<string> BuildList = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;
		public static int ErrorCount { get { return Debug.errorCount; } }

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static AsyncOperation pending;
		internal static bool suspend, buildingAsset;
		static float fixedLag;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		/// <summary>Registers how the scene NAME is built (its objects and components, made in code).</summary>
		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Builds prefabs: objects made inside get no lifecycle calls and are not found in the scene.</summary>
		public static GameObject Prefab(string name, Action<GameObject> build)
		{
			bool wasSuspend = suspend, wasAsset = buildingAsset;
			suspend = buildingAsset = true;
			try { GameObject go = new GameObject(name); build(go); return go; }
			finally { suspend = wasSuspend; buildingAsset = wasAsset; }
		}

		/// <summary>Clears every object, coroutine, timer and the clock; the build list and builders stay.</summary>
		public static void Reset()
		{
			// Components too, so that a game's static instance left from before reads as null.
			foreach (GameObject go in objects.ToArray()) { go.destroyed = true; go.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			pending = null; QuitRequested = false; OpenedUrls.Clear(); fixedLag = 0f;
			Time.time = Time.unscaledTime = Time.deltaTime = 0f; Time.timeScale = 1f; Time.frameCount = 0;
			Application.loadedLevelName = ""; Debug.errorCount = 0;
		}

		public static void LoadFirstScene() { Load(BuildList[0]); }

		/// <summary>Loads a scene now, as a finished LoadLevel does at the end of a frame.</summary>
		public static void Load(string name)
		{
			if (!builders.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: it is not in the build list"); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.kept && !go.asset) DestroyNow(go);
			Debug.Log("Loading scene " + name);
			Application.loadedLevelName = name;
			Application.loadedLevel = BuildList.IndexOf(name);
			suspend = true;
			int first = objects.Count;
			try { build(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { suspend = false; }
			foreach (GameObject go in objects.Skip(first).ToArray())
				foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (GameObject go in objects.Where(g => g.kept && g.activeInHierarchy).ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) Call(mb, "OnLevelWasLoaded", Application.loadedLevel, false);
		}

		/// <summary>Runs frames for that much real time (game time runs at Time.timeScale).</summary>
		public static void Run(float seconds)
		{
			for (int n = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameSeconds)); n > 0 && !QuitRequested; n--) Frame();
		}

		public static void Frame()
		{
			Input.NextFrame();
			Time.frameCount++;
			Time.unscaledDeltaTime = FrameSeconds;
			Time.unscaledTime += FrameSeconds;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.awoken && mb.enabled) { mb.started = true; Call(mb, "Start", null, false); }
			// One fixed step for each fixedDeltaTime of game time: none while time stands still, two
			// in some frames while it runs faster (Time.timeScale > 1).
			for (fixedLag += Time.deltaTime; fixedLag >= Time.fixedDeltaTime * 0.999f; fixedLag -= Time.fixedDeltaTime)
			{
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Resume(c => c.wait is WaitForFixedUpdate);
			}
			Each("Update");
			Resume(c => Time.frameCount > c.frame && !(c.wait is WaitForEndOfFrame || c.wait is WaitForFixedUpdate)
				&& (!(c.wait is WaitForSeconds) || Time.time >= c.resumeAt)
				&& (!(c.wait is Coroutine w) || w.done) && (!(c.wait is AsyncOperation a) || a.isDone));
			foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (Alive(i.owner)) Call(i.owner, i.method, null, true);
			}
			Each("LateUpdate");
			// The GUI pass: a button the host clicked (GUI.Click) answers in this pass.
			GUI.BeginPass();
			// OnGUI is called once per frame here. Unity calls it several times a frame, once for
			// each GUI event such as layout, repaint and input.
			Each("OnGUI");
			Resume(c => c.wait is WaitForEndOfFrame);

			foreach (var d in destroyQueue.Where(d => d.Value <= Time.time).ToArray())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			coroutines.RemoveAll(c => c.done);
			objects.RemoveAll(g => g.destroyed);
			if (pending != null && pending.allowSceneActivation)
			{
				AsyncOperation op = pending;
				pending = null;
				Load(op.scene);
				op.isDone = true;
			}
		}

		/// <summary>Sends OnApplicationQuit to every active behaviour, as the engine does when the player closes.</summary>
		public static void ApplicationQuit() { Each("OnApplicationQuit"); }

		static bool Alive(MonoBehaviour mb) { return mb && mb.gameObject.activeInHierarchy; }
		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.ToArray().Where(g => !g.destroyed && !g.IsAsset && g.activeInHierarchy)
				.SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().ToArray();
		}
		static void Each(string method)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabled && Alive(mb)) Call(mb, method, null, false);
		}

		internal static void Wake(Component c)
		{
			if (suspend || c.gameObject.IsAsset || !c.gameObject.activeInHierarchy || !(c is MonoBehaviour mb) || mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null, false); }
			if (mb.enabled && !mb.enabledCalled && Alive(mb)) { mb.enabledCalled = true; Call(mb, "OnEnable", null, false); }
		}
		internal static void WakeTree(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
				foreach (Component c in t.gameObject.components.ToArray()) Wake(c);
		}
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (suspend || go.IsAsset) return;
			if (nowActive) { WakeTree(go); return; }
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
				foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					coroutines.ForEach(c => { if (c.owner == mb) c.done = true; });
					if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable", null, false); }
				}
		}
		internal static void EnabledChanged(Behaviour b, bool enabled)
		{
			if (!(b is MonoBehaviour mb) || suspend || b.gameObject.IsAsset) return;
			if (enabled) Wake(mb);
			else if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable", null, false); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
				{
					foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
					t.gameObject.destroyed = true;
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable", null, false); }
				if (mb.awoken) Call(mb, "OnDestroy", null, false);
				coroutines.ForEach(co => { if (co.owner == mb) co.done = true; });
				invokes.RemoveAll(i => i.owner == mb);
			}
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, method = method };
			if (!Alive(owner))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Resume(Func<Coroutine, bool> ready)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && ready(co)) Step(co);
		}

		static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { co.done = true; return; }
			object w = co.routine.Current;
			if (w is IEnumerator nested) w = StartCoroutine(co.owner, nested, null);
			co.wait = w;
			if (w is WaitForSeconds s) co.resumeAt = Time.time + s.seconds;
		}

		/// <summary>Calls a method by name (private ones too) with no argument or the one given; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg, bool asCoroutine)
		{
			object r = Invoke(mb, name, arg, true, out bool found);
			if (r is IEnumerator e && Alive(mb)) StartCoroutine(mb, e, name);
			return found;
		}

		internal static object Invoke(MonoBehaviour mb, string name, object arg, bool logErrors, out bool found)
		{
			found = false;
			MethodInfo best = null;
			for (Type t = mb.GetType(); t != null && best == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethod) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg))) { best = m; break; }
					if (p.Length == 0 && best == null) best = m;
				}
			if (best == null) return null;
			found = true;
			try { return best.Invoke(mb, best.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}
	}
}

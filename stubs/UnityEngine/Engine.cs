// Stand-in only (not Unity API): drives the UnityEngine stand-in as the Unity player would, for host/ and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(Object o, float at)> doomed = new List<(Object, float)>();
		internal static int building;
		internal static bool loading;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneOrder = new List<string>();
		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static event Action<AudioSource> SoundStarted;

		public static void RegisterScene(string sceneName, Action setup)
		{
			if (!scenes.ContainsKey(sceneName)) sceneOrder.Add(sceneName);
			scenes[sceneName] = setup;
		}
		public static void RegisterPrefab(string resourcesPath, Action<GameObject> build) => prefabs[resourcesPath] = build;
		public static IEnumerable<GameObject> SceneObjects() => objects.ToArray();

		public static void TouchDown(Vector2 screenPos) => Input.events.Enqueue((Input.Ev.Down, screenPos, default, default));
		public static void TouchMove(Vector2 screenPos) => Input.events.Enqueue((Input.Ev.Move, screenPos, default, default));
		public static void TouchUp() => Input.events.Enqueue((Input.Ev.Up, default, default, default));
		public static void KeyPress(KeyCode key) => Input.events.Enqueue((Input.Ev.Key, default, key, default));
		public static void SetAcceleration(Vector3 a) => Input.events.Enqueue((Input.Ev.Tilt, default, default, a));
		public static void SetScreen(int width, int height, float dpi)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (string message in paused ? new[] { "OnApplicationFocus", "OnApplicationPause" } : new[] { "OnApplicationPause", "OnApplicationFocus" })
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (m.awoken && !m.destroyed && m.go.activeInHierarchy) Message(m, message, message == "OnApplicationPause" ? paused : !paused);
		}

		public static void Frame(float dt)
		{
			Time.Advance(dt);
			AudioSource.Advance(dt);
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour m in behaviours.ToArray())
					if (m.on && !m.started) { m.started = any = true; Message(m, "Start"); }
			}
			Input.Apply();
			while (Time.NextFixed())
			{
				Each("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Each("Update");
			RunInvokes();
			RunRoutines(false);
			Each("LateUpdate");
			RunRoutines(true);
			for (var due = Doomed(); due.Length > 0; due = Doomed())
			{
				doomed.RemoveAll(d => d.at <= Time.time);
				foreach (var d in due) DestroyNow(d.o);
			}
			SceneManager.RunLoads();
		}

		public static void Reset()
		{
			// As when the app quits: every live object gets OnDisable and OnDestroy, so static subscriptions end.
			foreach (GameObject g in objects.Where(g => g.tr.par == null).ToArray()) DestroyNow(g);
			foreach (GameObject g in objects.Concat(built.Values)) Mark(g);
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			built.Clear();
			Resources.cache.Clear();
			AudioSource.playing.Clear();
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Input.Reset();
			Time.Reset();
			Physics.Reset();
			SceneManager.Reset();
		}

		static void Mark(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.comps) c.destroyed = true;
			foreach (Transform t in g.tr.children) Mark(t.go);
		}

		static (Object o, float at)[] Doomed() => doomed.Where(d => d.at <= Time.time).ToArray();
		static void Each(string message)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (m.started && m.on) Message(m, message);
		}

		internal static GameObject Prefab(string path)
		{
			if (built.TryGetValue(path, out GameObject g)) return g;
			if (!prefabs.TryGetValue(path, out Action<GameObject> build)) return null;
			building++;
			try
			{
				g = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
				build(g);
			}
			finally { building--; }
			return built[path] = g;
		}

		internal static IEnumerable<string> PrefabPaths() => prefabs.Keys;
		internal static void RaiseSound(AudioSource s) => SoundStarted?.Invoke(s);

		// Scene loading: the set-up's objects are woken together once all of them exist.
		internal static void LoadScene(string name)
		{
			foreach (GameObject g in objects.Where(g => g.tr.par == null && !g.keep).ToArray()) DestroyNow(g);
			var before = new HashSet<GameObject>(objects);
			loading = true;
			try { scenes[name](); }
			catch (Exception e) { Debug.LogException(e); }
			finally { loading = false; }
			GameObject[] added = objects.Where(g => !before.Contains(g)).ToArray();
			foreach (GameObject g in added) g.asleep = false;
			foreach (GameObject g in added)
				if ((g.tr.par == null || before.Contains(g.tr.par.go)) && g) Wake(g);
		}

		// Components and messages
		internal static Component Attach(GameObject g, Type t)
		{
			if (t == typeof(Transform)) return g.tr;
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = g;
			g.comps.Add(c);
			if (c is MonoBehaviour m && !g.asset) behaviours.Add(m);
			return c;
		}

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour m && !m.awoken)
			{
				m.awoken = true;
				Message(m, "Awake");
			}
			if (c is Behaviour b && b.en && !b.destroyed && b.go.activeInHierarchy) Enable(b);
		}

		internal static void Wake(GameObject g)
		{
			if (!g.Sleeping && g.activeInHierarchy) Activate(g);
		}

		static void Activate(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
			{
				if (!g.activeInHierarchy) return;
				Wake(c);
			}
			foreach (Transform t in g.tr.children.ToArray())
				if (t.go.self && g.activeInHierarchy) Activate(t.go);
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is Behaviour b)
				{
					Disable(b);
					if (b is MonoBehaviour m) m.StopAllCoroutines();
				}
			foreach (Transform t in g.tr.children.ToArray())
				if (t.go.self) Deactivate(t.go);
		}

		internal static void ActiveChanged(GameObject g, bool active)
		{
			if (g.Sleeping) return;
			if (active) Activate(g); else Deactivate(g);
		}

		internal static void Enable(Behaviour b)
		{
			if (b.on) return;
			b.on = true;
			if (b is MonoBehaviour m) Message(m, "OnEnable"); else b.Switched(true);
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.on) return;
			b.on = false;
			if (b is MonoBehaviour m) Message(m, "OnDisable"); else b.Switched(false);
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				if (!g.Sleeping && g.activeInHierarchy) Deactivate(g);
				Kill(g);
				g.tr.par?.children.Remove(g.tr);
			}
			else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			else if (o is Component c)
			{
				if (c is Behaviour b) Disable(b);
				if (c is MonoBehaviour m && m.awoken) Message(m, "OnDestroy");
				c.go.comps.Remove(c);
				Drop(c);
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray())
				if (m.awoken && !g.Sleeping) Message(m, "OnDestroy");
			foreach (Transform t in g.tr.children.ToArray()) Kill(t.go);
			foreach (Component c in g.comps) Drop(c);
			g.destroyed = true;
			objects.Remove(g);
		}

		static void Drop(Component c)
		{
			c.destroyed = true;
			if (!(c is MonoBehaviour m)) return;
			behaviours.Remove(m);
			StopRoutines(r => r.owner == (object)m);
			invokes.RemoveAll(i => i.m == (object)m);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// A message is found on the whole class chain, private and generic bases included.
		internal static bool Find(Type type, string name, out MethodInfo method)
		{
			if (!methods.TryGetValue((type, name), out method))
			{
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
				methods[(type, name)] = method;
			}
			return method != null;
		}

		internal static object Call(MonoBehaviour m, string name, object arg)
		{
			if (!Find(m.GetType(), name, out MethodInfo mi)) return null;
			try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException x) { Debug.LogException(x.InnerException); }
			catch (ArgumentException x) { Debug.LogException(x); }
			return null;
		}

		internal static bool Send(MonoBehaviour m, string name, object arg)
		{
			if (!Find(m.GetType(), name, out _)) return false;
			Message(m, name, arg);
			return true;
		}

		internal static void Message(MonoBehaviour m, string name, object arg = null)
		{
			// Any message whose method returns an IEnumerator is started as a coroutine here,
			// Awake and Update included, while Unity runs only some messages, such as Start, as
			// coroutines.
			if (Call(m, name, arg) is IEnumerator e) StartRoutine(m, e, null);
		}
	}
}

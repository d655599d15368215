// Stand-in for the Unity engine's player loop: the frame order, scene loading and message calls, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static Action<string> SceneBuilder;
		public static event Action FrameStarted;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static string LoadedScene { get; private set; }
		internal static int LoadedIndex { get { return LoadedScene == null ? -1 : sceneIndex[LoadedScene]; } }

		public static void Step()
		{
			foreach (Action a in FrameStarted?.GetInvocationList() ?? new Delegate[0])
			{
				try { a(); } catch (Exception e) { Report(e); }
			}
			// Every frame lasts exactly FrameTime scaled by timeScale, while Unity measures
			// deltaTime from the real time between frames.
			Time.deltaTime = FrameTime * Time.timeScale;
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.started && b.onEnabled && !b.destroyed)
					{
						b.started = any = true;
						Message(b, "Start");
					}
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the 2D physics step run once per frame here, with the frame's
				// deltaTime, while Unity runs them zero or more times per frame on its own fixed
				// time step.
				Each("FixedUpdate");
				Physics2D.Simulate(Time.deltaTime);
			}
			Each("Update");
			Coroutine.Tick(false);
			MonoBehaviour.RunInvokes();
			Each("LateUpdate");
			Renderer.CheckVisibility();
			Coroutine.Tick(true);
			while (doomed.Count > 0)
			{
				Object[] now = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in now)
					Object.DestroyImmediate(o);
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			while (loads.Count > 0 && loads[0].allowSceneActivation)
			{
				AsyncOperation op = loads[0];
				loads.RemoveAt(0);
				Load(op.scene, op.additive);
				op.progress = 1;
				op.isDone = true;
			}
			if (loads.Count > 0)
				loads[0].progress = 0.9f;
			Time.Advance();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Ceiling(seconds / FrameTime - 0.001); n > 0; n--)
				Step();
		}

		public static void LoadScene(string name) { Load(name, false); }

		// An object belongs to the scene that was active when it was made (a child, to its root's); an additive load
		// builds into the new scene and leaves the active scene as it was.
		static void Load(string name, bool additive)
		{
			if (!additive)
				foreach (GameObject g in Roots())
					if (!g.keep)
						Object.DestroyImmediate(g);
			if (!sceneIndex.ContainsKey(name))
				sceneIndex[name] = sceneIndex.Count;
			string active = LoadedScene;
			LoadedScene = name;
			SceneBuilder?.Invoke(name);
			if (additive)
				LoadedScene = active;
		}

		internal static void Unload(string name)
		{
			foreach (GameObject g in Roots())
				if (!g.keep && g.scene == name)
					Object.Destroy(g);
		}

		internal static bool SetActive(string name)
		{
			if (!sceneIndex.ContainsKey(name))
				return false;
			LoadedScene = name;
			return true;
		}

		internal static AsyncOperation Ask(string scene, bool additive)
		{
			var op = new AsyncOperation(scene, additive);
			loads.Add(op);
			return op;
		}

		public static IEnumerable<GameObject> Roots() { return objects.Where(g => !g.destroyed && (object)g.transform.par == null && !g.prefab).ToArray(); }

		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }

		public static void Reset()
		{
			foreach (GameObject g in objects)
				g.MarkDestroyed();
			objects.Clear();
			behaviours.Clear();
			doomed.Clear();
			loads.Clear();
			sceneIndex.Clear();
			LoadedScene = null;
			Coroutine.all.Clear();
			MonoBehaviour.ClearInvokes();
			Resources.prefabs.Clear();
			Time.Reset();
			Input.Reset();
			Random.Reset();
		}

		public static void SetDataPath(string dir)
		{
			string full = Path.GetFullPath(dir);
			Directory.CreateDirectory(full);
			Application.dataPath = Application.persistentDataPath = full;
			PlayerPrefs.Reload();
		}

		internal static IEnumerable<GameObject> Scene(bool inactive)
		{
			return objects.Where(g => !g.destroyed && !g.IsPrefab && (inactive || g.activeInHierarchy)).ToArray();
		}

		internal static List<Object> Scan(Type type, bool inactive)
		{
			var found = new List<Object>();
			foreach (GameObject g in Scene(inactive))
			{
				if (type.IsInstanceOfType(g))
					found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			return found;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.onEnabled && !b.destroyed)
					Message(b, message);
		}

		// A message that returns an IEnumerator (IEnumerator Start) runs as a coroutine.
		internal static void Message(MonoBehaviour b, string name, object arg = null)
		{
			if (Send(b, name, arg) is IEnumerator e)
				b.StartCoroutine(e);
		}

		// Calls b's method of that name (any access, 0 or 1 parameter); an exception is reported and the frame goes on, as in Unity.
		internal static object Send(MonoBehaviour b, string name, object arg = null)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			}
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		/// <summary>
		/// Exceptions go to the console's error stream, not to Debug, so they show even while
		/// Debug.Output is null.
		/// </summary>
		internal static void Report(Exception e) { Console.Error.WriteLine(e); }
	}
}

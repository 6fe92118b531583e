// Stand-in of the engine's scenes (UnityEngine.SceneManagement): scenes by name, built by the host's registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene : IEquatable<Scene>
	{
		internal int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		internal SceneManager.Data data { get { return SceneManager.Get(m_Handle); } }

		public string name { get { var d = data; return d != null ? d.name : null; } set { var d = data; if (d != null) d.name = value; } }
		public bool isLoaded { get { var d = data; return d != null && d.loaded; } }
		public GameObject[] GetRootGameObjects() { var l = new List<GameObject>(); GetRootGameObjects(l); return l.ToArray(); }
		public void GetRootGameObjects(List<GameObject> rootGameObjects)
		{
			// An invalid scene (handle 0) gives an empty list in this stub, unlike Unity, which
			// throws an ArgumentException.
			rootGameObjects.Clear();
			foreach (GameObject go in EngineHost.Roots()) if (go.m_scene.m_Handle == m_Handle && m_Handle != 0) rootGameObjects.Add(go);
		}

		public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
		public override bool Equals(object o) { return o is Scene && ((Scene)o).m_Handle == m_Handle; }
		public bool Equals(Scene o) { return o.m_Handle == m_Handle; }
		public override int GetHashCode() { return m_Handle; }
	}

	public static class SceneManager
	{
		internal sealed class Data { public int handle; public string name; public bool loaded = true; }

		static readonly Dictionary<int, Data> s_all = new Dictionary<int, Data>();
		static readonly List<Data> s_loaded = new List<Data>();
		static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
		static Data s_active, s_dontDestroy;
		static int s_nextHandle = 1;
		static SceneManager() { Reset(EngineHost.BootSceneName); }

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		internal static Data Get(int handle) { Data d; return s_all.TryGetValue(handle, out d) ? d : null; }
		static Scene S(Data d) { return new Scene(d != null ? d.handle : 0); }
		static Data New(string name)
		{
			var d = new Data { handle = s_nextHandle++, name = name };
			s_all[d.handle] = d;
			return d;
		}

		// Forgets every scene and builder and makes a fresh boot scene the active one (EngineHost.Reset).
		internal static void Reset(string bootName)
		{
			s_all.Clear(); s_loaded.Clear(); s_builders.Clear();
			sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
			s_dontDestroy = New("DontDestroyOnLoad");
			s_active = New(bootName);
			s_loaded.Add(s_active);
		}
		internal static void Register(string name, Action build) { s_builders[name] = build; }
		internal static void MoveToDontDestroy(GameObject root) { root.m_scene = S(s_dontDestroy); }

		public static Scene GetActiveScene() { return S(s_active); }
		public static bool SetActiveScene(Scene scene)
		{
			Data d = scene.data;
			if (d == null || !d.loaded || d == s_dontDestroy) return false;
			Scene old = S(s_active);
			s_active = d;
			if (old != scene && activeSceneChanged != null) activeSceneChanged(old, scene);
			return true;
		}
		public static Scene GetSceneAt(int index) { return S(s_loaded[index]); }
		public static Scene CreateScene(string sceneName)
		{
			Data d = New(sceneName);
			s_loaded.Add(d);
			return S(d);
		}

		// --- loading: the work is done at the start of the next frame
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return new AsyncOperation(() => Load(sceneName, mode)); }

		public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadAsync(scene.data); }
		static AsyncOperation UnloadAsync(Data d)
		{
			if (d == null || !d.loaded) throw new ArgumentException("Scene to unload is invalid");
			if (s_loaded.Count <= 1) { Debug.LogError("Unloading the last loaded scene is not supported."); return null; }
			d.loaded = false;
			return new AsyncOperation(() => Unload(d));
		}

		static void Load(string name, LoadSceneMode mode)
		{
			Action build;
			// A name with no registered builder still loads, as an empty scene with only a
			// warning, unlike Unity, which logs an error and returns null from LoadSceneAsync for
			// a scene that is not in the build.
			if (!s_builders.TryGetValue(name, out build)) Debug.LogWarning("Scene '" + name + "' has no builder registered: it is loaded empty.");
			if (mode == LoadSceneMode.Single)
				foreach (Data old in s_loaded.ToArray()) Unload(old);
			Data d = New(name);
			s_loaded.Add(d);
			Data previous = s_active;
			s_active = d;
			if (build != null)
			{
				try { build(); }
				catch (Exception e) { EngineHost.Fail(e); }
			}
			if (mode == LoadSceneMode.Additive && previous != null && previous.loaded) s_active = previous;
			else
			{
				Time.s_levelLoadTime = Time.s_time;
				if (activeSceneChanged != null) activeSceneChanged(S(previous), S(d));
			}
			if (sceneLoaded != null) sceneLoaded(S(d), mode);
		}

		static void Unload(Data d)
		{
			if (d == null) return;
			d.loaded = false; // as in the engine, what the unload destroys sees its scene unloaded
			foreach (GameObject go in S(d).GetRootGameObjects()) EngineHost.DestroyNow(go);
			s_loaded.Remove(d);
			if (s_active == d) s_active = s_loaded.Count > 0 ? s_loaded[0] : null;
			if (sceneUnloaded != null) sceneUnloaded(S(d));
		}
	}
}

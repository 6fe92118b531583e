// Stand-in of the engine itself: the player loop and the host's entry (frames, reset, input, paths, scenes).
//
// EngineHost: what a host (the start program, a test) calls to run the game's scripts without the engine.
//   Reset()                      destroy every object silently, forget scenes and builders, time 0, timeScale 1, input
//                                cleared, Random seeded with a fixed seed, Errors/Logs cleared, QuitRequested false,
//                                DataPath, PlayerPrefsFile, screen size and vSyncCount back to their defaults; a fresh "Boot" scene is active.
//   Frame() / Frames(n)          run one frame / n frames. Order in a frame: async operations begun earlier complete,
//                                Start for behaviours enabled since, FixedUpdate (once) and WaitForFixedUpdate,
//                                Update, coroutines, Invokes due, LateUpdate, WaitForEndOfFrame, destroys due,
//                                then time advances: realtime by exactly 1/60 s, Time.time by 1/60 * timeScale.
//   RunUntil(cond, maxFrames)    run frames until cond() is true (checked before each frame); false if it never was.
//   DataPath                     Application.dataPath; default <program folder>/Data.
//   PlayerPrefsFile              the JSON file PlayerPrefs reads and writes through on each change; null = memory only.
//   RegisterScene(name, build)   SceneManager.LoadScene(name) calls build() with the new scene active.
//   Errors / Logs                exceptions thrown by messages and coroutines (also logged); every Debug line.
//   QuitRequested                set by Application.Quit() (which also sends OnApplicationQuit).
//   PressKey/ReleaseKey, SetButton, SetMouse, SetMouseButton, TypeText: the input device.
//     A press is seen at the next frame: "down" for that frame only, held until released.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const string BootSceneName = "Boot";
		public const int RandomSeed = 12345;

		public static List<Exception> Errors { get; } = new List<Exception>();
		public static List<string> Logs { get; } = new List<string>();
		public static bool QuitRequested { get; set; }
		public static string DataPath { get { return Application.s_dataPath; } set { Application.s_dataPath = value; } }
		public static string PlayerPrefsFile { get; set; }
		public static void RegisterScene(string name, Action build) { SceneManager.Register(name, build); }

		internal enum Phase { Idle, Start, Fixed, Update, Late, EndOfFrame }
		internal static Phase s_phase;
		static List<GameObject> s_objects = new List<GameObject>();
		static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
		sealed class Doomed { public Object Target; public double Due; }
		static List<Doomed> s_doomed = new List<Doomed>();
		static readonly string s_defaultDataPath = Application.s_dataPath;

		public static void Reset()
		{
			foreach (GameObject go in s_objects)
			{
				foreach (Component c in go.m_components) c.m_destroyed = true;
				go.m_destroyed = true;
			}
			s_objects = new List<GameObject>(); s_behaviours = new List<MonoBehaviour>(); s_behavioursVersion++;
			s_pendingStart = new List<MonoBehaviour>(); s_doomed = new List<Doomed>();
			Coroutines.Clear(); Invokes.Clear();
			SceneManager.Reset(BootSceneName);
			Time.Reset(); Input.Reset(); Random.InitState(RandomSeed);
			Screen.s_width = 1920; Screen.s_height = 1080; QualitySettings.vSyncCount = 1;
			Errors.Clear(); Logs.Clear(); QuitRequested = false;
			Application.s_dataPath = s_defaultDataPath; PlayerPrefsFile = null; PlayerPrefs.Unload();
			s_phase = Phase.Idle;
		}

		// --- frames
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static bool RunUntil(Func<bool> cond, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++) { if (cond()) return true; Frame(); }
			return cond();
		}
		public static void Frame()
		{
			try
			{
				Time.BeginFrame();
				Input.BeginFrame();
				s_phase = Phase.Start;
				Coroutines.CompleteOps();
				RunStarts();
				s_phase = Phase.Fixed;
				Send(m => m.FixedUpdate);
				Coroutines.Resume(false, true);
				s_phase = Phase.Update;
				Send(m => m.Update);
				Coroutines.Resume(false, false);
				Invokes.Run();
				s_phase = Phase.Late;
				Send(m => m.LateUpdate);
				s_phase = Phase.EndOfFrame;
				Coroutines.Resume(true, false);
				RunDestroys();
				Time.EndFrame();
			}
			finally { s_phase = Phase.Idle; }
		}

		static void RunStarts()
		{
			while (s_pendingStart.Count > 0)
			{
				MonoBehaviour[] batch = s_pendingStart.ToArray();
				s_pendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.m_startQueued = false;
					if (mb.m_started || !mb.m_live || mb.m_destroyed) continue;
					mb.m_started = true;
					Messages.Call(mb, Messages.Of(mb.GetType()).Start);
				}
			}
		}

		// The behaviours that have a given message, in s_behaviours' order, listed again once a
		// behaviour was added or removed (the map's many objects mostly have none).
		sealed class Receivers { public int Version = -1; public MonoBehaviour[] List; }
		static readonly Dictionary<Func<Messages, System.Reflection.MethodInfo>, Receivers> s_receivers = new Dictionary<Func<Messages, System.Reflection.MethodInfo>, Receivers>();
		static int s_behavioursVersion;

		static void Send(Func<Messages, System.Reflection.MethodInfo> pick)
		{
			Receivers receivers;
			if (!s_receivers.TryGetValue(pick, out receivers)) s_receivers[pick] = receivers = new Receivers();
			if (receivers.Version != s_behavioursVersion)
			{
				receivers.List = s_behaviours.FindAll(mb => pick(Messages.Of(mb.GetType())) != null).ToArray();
				receivers.Version = s_behavioursVersion;
			}
			foreach (MonoBehaviour mb in receivers.List)
			{
				if (!mb.m_started || !mb.m_live || mb.m_destroyed) continue;
				Messages.Call(mb, pick(Messages.Of(mb.GetType())));
			}
		}

		static void RunDestroys()
		{
			while (true)
			{
				Doomed due = s_doomed.Find(d => d.Due <= Time.s_time + 1e-9);
				if (due == null) return;
				s_doomed.Remove(due);
				if (!due.Target.m_destroyed) DestroyNow(due.Target);
			}
		}

		// --- object life (called by GameObject, Component, Object)
		internal static Component Construct(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) throw new ArgumentException("AddComponent: " + type + " is not a component type");
			GameObject previous = Component.s_constructingFor;
			Component.s_constructingFor = go;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (System.Reflection.TargetInvocationException e) { throw e.InnerException ?? e; }
			finally { Component.s_constructingFor = previous; }
			c.m_gameObject = go;
			go.m_components.Add(c);
			if (c is MonoBehaviour) { s_behaviours.Add((MonoBehaviour)c); s_behavioursVersion++; }
			return c;
		}
		internal static void Register(GameObject go)
		{
			s_objects.Add(go);
		}
		internal static void RegisterCopy(GameObject go)
		{
			s_objects.Add(go);
			foreach (Component c in go.m_components) if (c is MonoBehaviour) { s_behaviours.Add((MonoBehaviour)c); s_behavioursVersion++; }
		}

		internal static void ReplaceTransform(GameObject go)
		{
			Transform old = go.transform;
			RectTransform rt = (RectTransform)Construct(go, typeof(RectTransform));
			go.m_components.Remove(rt);
			go.m_components[0] = rt;
			rt.m_localPosition = old.m_localPosition; rt.m_localRotation = old.m_localRotation; rt.m_localScale = old.m_localScale;
			rt.m_parent = old.m_parent;
			rt.m_children = old.m_children;
			foreach (Transform ch in rt.m_children) ch.m_parent = rt;
			if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
			rt.m_awoken = true;
			old.m_destroyed = true;
		}

		static List<GameObject> Tree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++) foreach (Transform ch in list[i].transform.m_children) list.Add(ch.gameObject);
			return list;
		}

		// The object became active in the hierarchy: Awake (once) and OnEnable on each component, parents first.
		internal static void Awaken(GameObject root)
		{
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.m_components.ToArray())
				{
					if (!go.activeInHierarchy) break;
					if (!c.m_destroyed) AwakenComponent(c);
				}
		}
		internal static void AwakenComponent(Component c)
		{
			if (!c.m_awoken)
			{
				c.m_awoken = true;
				if (c is MonoBehaviour) Messages.Call((MonoBehaviour)c, Messages.Of(c.GetType()).Awake);
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.m_enabled && !b.m_destroyed && b.gameObject.activeInHierarchy) EnableBehaviour(b);
		}
		internal static void EnableBehaviour(Behaviour b)
		{
			if (b.m_live) return;
			b.m_live = true;
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null) return;
			if (!mb.m_started && !mb.m_startQueued) { mb.m_startQueued = true; s_pendingStart.Add(mb); }
			Messages.Call(mb, Messages.Of(mb.GetType()).OnEnable);
		}
		internal static void DisableBehaviour(Behaviour b)
		{
			if (!b.m_live) return;
			b.m_live = false;
			if (b is MonoBehaviour) Messages.Call((MonoBehaviour)b, Messages.Of(b.GetType()).OnDisable);
		}

		// The object became inactive in the hierarchy: OnDisable on its live behaviours; their coroutines stop.
		internal static void Deactivate(GameObject root)
		{
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.m_components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null) continue;
					DisableBehaviour(b);
					if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
				}
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (s_doomed.Exists(d => ReferenceEquals(d.Target, obj) && t <= 0f)) return;
			s_doomed.Add(new Doomed { Target = obj, Due = Time.s_time + Math.Max(0f, t) });
		}

		// Destroys now: OnDisable on what was live, then OnDestroy on what had awoken, children included.
		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go == null && comp == null) { obj.m_destroyed = true; return; }
			if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			List<Component> comps = new List<Component>();
			List<GameObject> gos = go != null ? Tree(go) : new List<GameObject>();
			if (go != null) foreach (GameObject g in gos) comps.AddRange(g.m_components);
			else comps.Add(comp);
			foreach (Component c in comps) if (c is Behaviour) DisableBehaviour((Behaviour)c);
			foreach (Component c in comps)
				if (c is MonoBehaviour && c.m_awoken && !c.m_destroyed) Messages.Call((MonoBehaviour)c, Messages.Of(c.GetType()).OnDestroy);
			foreach (Component c in comps)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) { mb.StopAllCoroutines(); Invokes.Cancel(mb, null); RemoveSame(s_behaviours, mb); s_behavioursVersion++; }
				c.m_destroyed = true;
			}
			if (!ReferenceEquals(comp, null)) { RemoveSame(comp.gameObject.m_components, comp); return; }
			Transform p = go.transform.m_parent;
			if (p != null) RemoveSame(p.m_children, go.transform);
			foreach (GameObject g in gos) { g.m_destroyed = true; RemoveSame(s_objects, g); }
		}

		// Removes this very object (List.Remove would take the first destroyed one: a destroyed object equals any other).
		static void RemoveSame<T>(List<T> list, T item) where T : class
		{
			int i = list.FindIndex(x => ReferenceEquals(x, item));
			if (i >= 0) list.RemoveAt(i);
		}

		// --- queries
		internal static Object[] FindAll(Type type, bool includeInactive)
		{
			var found = new List<Object>();
			foreach (GameObject go in s_objects)
			{
				if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			Type element = typeof(Object).IsAssignableFrom(type) ? type : typeof(Object);
			Array a = Array.CreateInstance(element, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
		internal static List<GameObject> Roots()
		{
			var roots = new List<GameObject>();
			foreach (GameObject go in s_objects) if (!go.m_destroyed && go.transform.m_parent == null) roots.Add(go);
			return roots;
		}
		internal static int RootIndex(Transform t)
		{
			int i = 0;
			foreach (GameObject go in Roots()) { if (go.transform == t) return i; if (go.m_scene == t.gameObject.m_scene) i++; }
			return -1;
		}

		// --- failures and quitting
		internal static void Fail(Exception e)
		{
			Errors.Add(e);
			Debug.LogException(e);
		}
		internal static void RequestQuit()
		{
			QuitRequested = true;
			foreach (MonoBehaviour mb in s_behaviours.ToArray())
				if (!mb.m_destroyed) Messages.Call(mb, Messages.Of(mb.GetType()).OnApplicationQuit);
		}

		// --- input device
		public static void PressKey(KeyCode key) { Input.s_pendingUp.Remove(key); Input.s_pendingDown.Add(key); }
		public static void ReleaseKey(KeyCode key) { Input.s_pendingDown.Remove(key); Input.s_pendingUp.Add(key); }
		public static void SetButton(string name, bool pressed)
		{
			if (pressed) { Input.s_pendingButtonsUp.Remove(name); Input.s_pendingButtonsDown.Add(name); }
			else { Input.s_pendingButtonsDown.Remove(name); Input.s_pendingButtonsUp.Add(name); }
		}
		public static void SetMouse(Vector3 position) { Input.SetMousePosition(position); }
		public static void SetMouseButton(int button, bool pressed) { Input.s_pendingMouse[button] = pressed; }
		public static void TypeText(string text) { Input.s_pendingString += text; }
	}
}

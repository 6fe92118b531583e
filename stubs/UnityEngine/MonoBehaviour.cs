// Stand-in of the engine (UnityEngine.MonoBehaviour): coroutines, Invoke, and the messages found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_started, m_startQueued;
		internal List<Coroutine> m_coroutines = new List<Coroutine>();

		internal override void ResetForCopy()
		{
			base.ResetForCopy();
			m_started = false; m_startQueued = false;
			m_coroutines = new List<Coroutine>();
		}

		// --- coroutines
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (m_destroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutines.Start(this, routine);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) Coroutines.Stop(routine); }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_coroutines.ToArray()) if (c.m_routine == routine) Coroutines.Stop(c);
		}
		public void StopAllCoroutines() { foreach (Coroutine c in m_coroutines.ToArray()) Coroutines.Stop(c); }

		// --- invoke by name after a delay (scaled time)
		public void Invoke(string methodName, float time) { Invokes.Add(this, methodName, time, -1f); }
	}

	// The messages of a class, looked up once per type (private ones and those declared in base classes too).
	internal sealed class Messages
	{
		public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit;
		static readonly Dictionary<Type, Messages> s_cache = new Dictionary<Type, Messages>();

		public static Messages Of(Type type)
		{
			Messages m;
			if (s_cache.TryGetValue(type, out m)) return m;
			m = new Messages();
			foreach (FieldInfo f in typeof(Messages).GetFields())
				if (f.FieldType == typeof(MethodInfo)) f.SetValue(m, Find(type, f.Name));
			s_cache[type] = m;
			return m;
		}

		static MethodInfo Find(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition) return mi;
			return null;
		}

		// Calls a message; an exception is logged and recorded, and the frame goes on.
		public static object Call(MonoBehaviour target, MethodInfo mi, params object[] args)
		{
			if (mi == null) return null;
			try
			{
				object r = mi.Invoke(target, args);
				if (r is IEnumerator && target.gameObject.activeInHierarchy) return target.StartCoroutine((IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { EngineHost.Fail(e.InnerException ?? e); }
			catch (Exception e) { EngineHost.Fail(e); }
			return null;
		}

		public static object CallByName(MonoBehaviour target, string name, object value)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name) continue;
					int n = mi.GetParameters().Length;
					if (n == 0) return CallRaw(target, mi, new object[0]);
					// Invoke reaches this with a null value, so a one-parameter method of the
					// given name is called with null. Unity's Invoke does not call methods that
					// take parameters.
					if (n == 1) return CallRaw(target, mi, new[] { value });
				}
			return null;
		}
		static object CallRaw(MonoBehaviour target, MethodInfo mi, object[] args)
		{
			try { return mi.Invoke(target, args); }
			catch (TargetInvocationException e) { EngineHost.Fail(e.InnerException ?? e); }
			return null;
		}
	}

	// Invoke(name, delay): called in the frame's invoke step once the scaled time is due.
	internal static class Invokes
	{
		sealed class Entry { public MonoBehaviour Target; public string Method; public double Due; public float Repeat; }
		static List<Entry> s_entries = new List<Entry>();

		public static void Clear() { s_entries = new List<Entry>(); }
		public static void Add(MonoBehaviour target, string method, float delay, float repeat)
		{
			s_entries.Add(new Entry { Target = target, Method = method, Due = Time.s_time + Math.Max(0f, delay), Repeat = repeat });
		}
		public static void Cancel(MonoBehaviour target, string method) { s_entries.RemoveAll(e => e.Target == (object)target && (method == null || e.Method == method)); }
		public static void Run()
		{
			foreach (Entry e in s_entries.ToArray())
			{
				if (e.Due > Time.s_time + 1e-9 || !s_entries.Contains(e)) continue;
				if (e.Target.m_destroyed) { s_entries.Remove(e); continue; }
				if (e.Repeat > 0f) e.Due += e.Repeat; else s_entries.Remove(e);
				Messages.CallByName(e.Target, e.Method, null);
			}
		}
	}
}

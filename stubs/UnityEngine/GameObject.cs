// Stand-in of the engine (UnityEngine.GameObject): components, activation cascade, layer, tag, scene.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal Scene m_scene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_scene = SceneManager.GetActiveScene();
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			EngineHost.Construct(this, rect ? typeof(RectTransform) : typeof(Transform));
			EngineHost.Register(this);
			foreach (Type t in components)
				if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is kept as the layer here, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is taken as the tag here, while Unity rejects a tag that is not defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Scene scene
		{
			get { Transform r = transform.root; return r == transform ? m_scene : r.gameObject.m_scene; }
			internal set { m_scene = value; }
		}

		// --- activation
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed) return false;
				for (Transform t = transform; t != null; t = t.m_parent) if (!t.gameObject.m_activeSelf) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			bool now = activeInHierarchy;
			if (was && !now) EngineHost.Deactivate(this);
			else if (!was && now) EngineHost.Awaken(this);
		}

		// --- components
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(RectTransform) && !(transform is RectTransform)) EngineHost.ReplaceTransform(this);
				return transform;
			}
			// DisallowMultipleComponent is not checked here, so a second such component is added
			// where Unity would refuse it.
			Component c = EngineHost.Construct(this, type);
			if (activeInHierarchy) EngineHost.AwakenComponent(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { var l = new List<T>(); Collect(this, typeof(T), l, false, false); return l.ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			var l = new List<Component>(); Collect(this, type, l, true, includeInactive, true);
			return l.Count > 0 ? l[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(this, typeof(T), l, true, includeInactive); return l.ToArray(); }
		public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = transform; t != null; t = t.m_parent)
				if (includeInactive || t.gameObject.activeInHierarchy)
				{
					Component c = t.gameObject.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}

		static void Collect<T>(GameObject go, Type type, List<T> into, bool deep, bool includeInactive, bool firstOnly = false)
		{
			// The object searched from is always searched; includeInactive decides for its children.
			foreach (Component c in go.m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) { into.Add((T)(object)c); if (firstOnly) return; }
			if (!deep) return;
			foreach (Transform ch in go.transform.m_children)
			{
				if (!includeInactive && !ch.gameObject.activeInHierarchy) continue;
				Collect(ch.gameObject, type, into, true, includeInactive, firstOnly);
				if (firstOnly && into.Count > 0) return;
			}
		}

		// --- messages by name

		// --- find
	}
}

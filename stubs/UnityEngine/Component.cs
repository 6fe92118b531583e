// Stand-in of the engine (UnityEngine.Component, Behaviour): what every component can do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[ThreadStatic] internal static GameObject s_constructingFor;
		internal GameObject m_gameObject;
		internal bool m_awoken;

		public Component() { m_gameObject = s_constructingFor; }

		internal virtual void ResetForCopy() { m_awoken = false; m_destroyed = false; }

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		/// <summary>
		/// An undefined tag simply compares unequal here, while Unity reports an error for a tag
		/// that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return m_gameObject.tag == t; }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(false); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_live;   // OnEnable was sent and OnDisable not yet

		internal override void ResetForCopy() { base.ResetForCopy(); m_live = false; }

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (m_gameObject == null || m_destroyed || !m_awoken || !m_gameObject.activeInHierarchy) return;
				if (value) EngineHost.EnableBehaviour(this); else EngineHost.DisableBehaviour(this);
			}
		}
		public bool isActiveAndEnabled { get { return m_enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy; } }
	}
}

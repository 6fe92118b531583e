// Stand-in of the engine (UnityEngine.Object): names, null-equality of destroyed objects, Destroy, Instantiate, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId = 1;
		internal bool m_destroyed;
		internal int m_id = s_nextId++;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
		public override string ToString() { return m_destroyed ? "null" : name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return m_id; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o == null) return false;
			return Same(this, o);
		}

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.m_destroyed; }
		static bool Same(Object a, Object b)
		{
			if (!Alive(a)) return !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator ==(Object a, Object b) { return Same(a, b); }
		public static bool operator !=(Object a, Object b) { return !Same(a, b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		// --- destroy: at the end of the frame (or after t seconds)
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!Alive(obj)) return;
			EngineHost.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, so any live object is destroyed at once. Unity
		/// refuses to destroy an asset unless that argument is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (Alive(obj)) EngineHost.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			// For an object under a parent, this keeps its whole root hierarchy. Unity's
			// DontDestroyOnLoad works only on root objects and only warns for others.
			if (go != null) SceneManagement.SceneManager.MoveToDontDestroy(go.transform.root.gameObject);
		}

		// --- instantiate
		internal Object CloneRaw() { Object o = (Object)MemberwiseClone(); o.m_id = s_nextId++; return o; }
		internal virtual Object CloneAsset() { return CloneRaw(); }

		public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Cloner.Clone(original, parent, instantiateInWorldSpace, null, default(Quaternion));
		}

		// --- find (objects on active GameObjects, in creation order)
		public static Object[] FindObjectsOfType(Type type) { return EngineHost.FindAll(type, false); }
		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])EngineHost.FindAll(typeof(T), false); }
		public static Object FindObjectOfType(Type type) { Object[] a = EngineHost.FindAll(type, false); return a.Length > 0 ? a[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}


	// Copies a GameObject hierarchy; fields of the copies that point inside the original are pointed at the copies.
	static class Cloner
	{
		public static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcGo == null && srcComp == null)
			{
				Object copy = original.CloneAsset();
				copy.m_destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			if (srcGo == null) srcGo = srcComp.gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var comps = new List<Component>();
			GameObject root = CopyTree(srcGo, null, map, comps);
			root.name = srcGo.name + "(Clone)";
			foreach (Component c in comps) { Remap(c, map); c.ResetForCopy(); }
			Transform t = root.transform, st = srcGo.transform;
			if (position.HasValue)
			{
				t.SetParent(parent, false);
				t.position = position.Value;
				t.rotation = rotation;
			}
			else if (parent != null && !worldStays)
				t.SetParent(parent, false);
			else
			{
				t.localPosition = st.position; t.localRotation = st.rotation; t.localScale = st.lossyScale;
				if (parent != null) t.SetParent(parent, true);
			}
			root.scene = parent != null ? parent.root.gameObject.scene : SceneManagement.SceneManager.GetActiveScene();
			foreach (GameObject go in EachInTree(root)) EngineHost.RegisterCopy(go);
			EngineHost.Awaken(root);
			return srcComp != null ? map[srcComp] : root;
		}

		static IEnumerable<GameObject> EachInTree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.m_children.ToArray())
				foreach (GameObject g in EachInTree(c.gameObject)) yield return g;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> comps)
		{
			GameObject go = (GameObject)src.CloneRaw();
			go.m_components = new List<Component>();
			go.m_destroyed = false;
			map[src] = go;
			foreach (Component sc in src.m_components)
			{
				Component c = (Component)sc.CloneRaw();
				c.m_gameObject = go;
				c.m_awoken = false;
				go.m_components.Add(c);
				map[sc] = c;
				comps.Add(c);
			}
			Transform t = go.transform;
			t.m_parent = parent;
			t.m_children = new List<Transform>();
			if (parent != null) parent.m_children.Add(t);
			foreach (Transform child in src.transform.m_children) CopyTree(child.gameObject, t, map, comps);
			return go;
		}

		// --- the fields of a copy, as the engine's serialization would give them:
		// references to objects inside the original point at their copies; arrays and lists are new ones;
		// [Serializable] classes of this assembly are copied deeply when the field is serialized;
		// other reference values (dictionaries, sets, delegates, plain classes), in a component or in such
		// a copied class, are those of a new instance of the component or class.
		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] r;
			if (s_fields.TryGetValue(type, out r)) return r;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsPrimitive && f.FieldType != typeof(string) && !f.FieldType.IsEnum) list.Add(f);
			r = list.ToArray();
			s_fields[type] = r;
			return r;
		}

		// Public or [SerializeField] fields; auto-property fields too (the stand-ins keep their state in properties).
		static bool Serialized(FieldInfo f) { return !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.Name.StartsWith("<")); }
		static bool SerializableClass(Type t)
		{
			string asm = t.Assembly.GetName().Name;
			bool library = asm.StartsWith("System") || asm.StartsWith("Microsoft") || asm.StartsWith("Newtonsoft") || asm == "mscorlib" || asm == "netstandard";
			return t.IsClass && !library && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			object fresh = null;
			bool madeFresh = false;
			foreach (FieldInfo f in FieldsOf(c.GetType()))
			{
				object v = f.GetValue(c);
				if (v == null || v.GetType().IsValueType) continue;
				object n = Copy(v, map, 0, Serialized(f));
				if (n == Keep) continue;
				if (n == UseFresh)
				{
					if (!madeFresh) { madeFresh = true; fresh = NewInstance(c.GetType(), c.gameObject); }
					if (fresh == null) continue;
					n = f.GetValue(fresh);
				}
				f.SetValue(c, n);
			}
			Object used = fresh as Object;
			if (!ReferenceEquals(used, null)) used.m_destroyed = true;
		}
		static readonly object Keep = new object(), UseFresh = new object();

		static object NewInstance(Type type, GameObject go)
		{
			GameObject previous = Component.s_constructingFor;
			Component.s_constructingFor = go;
			try { return Activator.CreateInstance(type, true); }
			catch (Exception) { return null; }
			finally { Component.s_constructingFor = previous; }
		}

		static object Copy(object v, Dictionary<Object, Object> map, int depth, bool serialized)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : Keep; }
			if (v is string || v.GetType().IsValueType) return Keep;
			Array a = v as Array;
			if (a != null)
			{
				// A multidimensional array stays shared with the original. Unity does not
				// serialize such arrays, so its copy would hold the new instance's value.
				if (a.Rank != 1) return Keep;
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) { object e = b.GetValue(i); if (e != null) { object n = Copy(e, map, depth + 1, true); if (n != Keep && n != UseFresh) b.SetValue(n, i); } }
				return b;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(vt, v);
				for (int i = 0; i < l.Count; i++) { object e = l[i]; if (e != null) { object n = Copy(e, map, depth + 1, true); if (n != Keep && n != UseFresh) l[i] = n; } }
				return l;
			}
			if (SerializableClass(vt))
			{
				if (!serialized) return UseFresh;
				if (depth > 7) return Keep;
				object d = s_memberwiseClone.Invoke(v, null), fresh = null;
				foreach (FieldInfo f in FieldsOf(vt))
				{
					object fv = f.GetValue(d);
					if (fv == null) continue;
					object n = Copy(fv, map, depth + 1, Serialized(f));
					if (n == UseFresh) n = f.GetValue(fresh ?? (fresh = NewInstance(vt, null) ?? RuntimeHelpers.GetUninitializedObject(vt)));
					if (n != Keep) f.SetValue(d, n);
				}
				return d;
			}
			return UseFresh;
		}
	}
}

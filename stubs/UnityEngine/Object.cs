// Stand-in for the Unity engine's Object base (UnityEngine): a destroyed object equals null, Destroy/DestroyObject,
// Instantiate (deep copy of a GameObject tree, references inside the copy pointed at the copy), FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		[NonSerialized] internal int id = ++nextId;
		[NonSerialized] internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool x = Gone(a), y = Gone(b); return x || y ? x && y : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }
		public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Destroyed at the end of the frame in which `t` scaled seconds have passed (t = 0: this frame).</summary>
		public static void Destroy(Object obj, float t = 0f) { EngineHost.RequestDestroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { EngineHost.RequestDestroy(obj, t); }

		/// <summary>Every T (a GameObject or a component) on objects active in the hierarchy, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject g in EngineHost.objects)
			{
				if (!g.activeInHierarchy) continue;
				if (g is T gt) found.Add(gt);
				foreach (Component c in g.components) if (c is T ct) found.Add(ct);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		internal Object Copy() { var o = (Object)MemberwiseClone(); o.id = ++nextId; o.destroyed = false; return o; }

		// Copies the whole GameObject tree of `original`; returns the counterpart of `original` itself
		// (GameObject for a GameObject, the same component for a component, so `as Transform` works).
		static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is GameObject g ? g : (original as Component)?.gameObject;
			if (src == null) return original.Copy();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : src.transform.rotation;
			foreach (KeyValuePair<object, object> kv in map)
				if (kv.Key is Component from && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
			EngineHost.Wake(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			var d = new GameObject(s.name);
			d.tag = s.tag;
			d.SetActiveSilently(s.activeSelf);
			map[s] = d;
			map[s.transform] = d.transform;
			Transform st = s.transform, dt = d.transform;
			dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
			if (parent != null) dt.Attach(parent);
			foreach (Component c in s.components)
				if (!(c is Transform)) map[c] = d.Attach(c.GetType(), false);
			foreach (Transform child in st.children) CopyTree(child.gameObject, dt, map);
			return d;
		}

		// Fields of the component's own classes (engine bookkeeping in Object/Component/Behaviour/MonoBehaviour,
		// [NonSerialized] fields and delegates are left out: the copy keeps its own initial values there).
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(all))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			if (to is Renderer r && r.mat != null) r.mat = (Material)r.mat.Copy();
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : v;
			if (v is Array a && a.Rank == 1)
			{
				var n = (Array)a.Clone();
				if (!a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
				return n;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}

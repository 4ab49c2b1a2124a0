// Stand-in for the Unity engine's GameObject, Component and Behaviour (UnityEngine): components, activation (with Awake
// on first activation), lookups by name and tag, SendMessage, and the old shortcuts rigidbody/collider/audio/renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		bool self = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return !destroyed && self && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		/// <summary>Activating wakes (Awake) every behaviour in the tree that becomes active for the first time, before returning;
		/// deactivating stops the coroutines of the behaviours in the tree.</summary>
		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			if (value) EngineHost.Wake(this);
			else EngineHost.StopInactiveCoroutines();
		}
		internal void SetActiveSilently(bool value) { self = value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		/// <summary>On an object active in the hierarchy the new behaviour's Awake runs before this returns.</summary>
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return type == typeof(Transform) ? transform : Attach(type, true); }

		internal Component Attach(Type type, bool wake)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b) EngineHost.behaviours.Add(b);
			else if (c is Collider k) EngineHost.colliders.Add(k);
			else if (c is Rigidbody r) EngineHost.bodies.Add(r);
			if (wake && c is MonoBehaviour mb && activeInHierarchy) { mb.awoken = true; EngineHost.Send(mb, "Awake", null); }
			return c;
		}

		/// <summary>Calls the named method on every behaviour of this object that has one (private ones too).</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) EngineHost.Send(b, methodName, value);
		}

		/// <summary>The first object active in the hierarchy with this name (creation order).</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in EngineHost.objects) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject g in EngineHost.objects) if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject g in EngineHost.objects) if (g.tag == tag && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }

		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return this as Collider ?? go.collider; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}
}

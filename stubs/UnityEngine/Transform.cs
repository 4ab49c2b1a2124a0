// Stand-in for the Unity engine's Transform (UnityEngine): hierarchy, local/world position, rotation and scale,
// Find/FindChild (inactive children too), Rotate, Translate, TransformDirection, LookAt.
// World position = parent.TransformPoint(localPosition): the parent's position + rotation * (scale * local), all the way up.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each transform keeps a parent link and a list of its children, and works out its world
	/// position, rotation and scale by walking up through its parents. The world setters convert
	/// the new value back into the parent's local space.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform() { }
		[NonSerialized] internal Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>Setting the parent keeps localPosition/localRotation/localScale as they are.</summary>
		public Transform parent
		{
			get { return parentT; }
			// Unity's parent setter keeps the world position, rotation and scale and changes the
			// local values to match. This stub keeps the local values instead, so the world pose
			// moves with the new parent.
			set
			{
				if (ReferenceEquals(value, parentT)) return;
				for (Transform t = value; t != null; t = t.parentT) if (t == this) return; // no cycles
				Attach(value);
				if (gameObject.activeInHierarchy) EngineHost.Wake(gameObject);
			}
		}
		internal void Attach(Transform p)
		{
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		internal Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 x = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT == null ? x : parentT.TransformPoint(x);
		}
		internal Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 x = parentT == null ? w : parentT.InverseTransformPoint(w);
			Vector3 r = Quaternion.Inverse(localRotation) * (x - localPosition), s = localScale;
			return new Vector3(s.x == 0 ? 0 : r.x / s.x, s.y == 0 ? 0 : r.y / s.y, s.z == 0 ? 0 : r.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		/// <summary>Path of child names separated by '/'; inactive children are found too.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}
		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}

// Stand-in for the Unity engine's physics (UnityEngine): Rigidbody (moves by its velocity, nothing else), Collider,
// BoxCollider (axis-aligned world boxes, rotation ignored), Collision, RaycastHit and Physics.SphereCast; each physics
// step sends OnTrigger/OnCollision Enter, Stay and Exit for pairs of boxes that start, keep or stop overlapping.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		/// <summary>The Rigidbody on this object or its nearest ancestor that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
		internal virtual bool WorldBox(out Vector3 min, out Vector3 max) { min = max = default(Vector3); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>Centre at transform.TransformPoint(center); half extents size/2 times the lossy scale; rotation ignored.</summary>
		internal override bool WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			var e = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			min = c - e; max = c + e;
			return true;
		}
	}

	public class Collision
	{
		internal Collision(Collider other) { collider = other; }
		/// <summary>The other side of the contact.</summary>
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		internal class Pair { public Collider a, b; public bool trigger; }
		internal static readonly Dictionary<long, Pair> pairs = new Dictionary<long, Pair>();

		struct Box { public Collider c; public Rigidbody rb; public Vector3 min, max; }

		static List<Box> Boxes()
		{
			var list = new List<Box>();
			foreach (Collider c in EngineHost.colliders)
				if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.WorldBox(out Vector3 min, out Vector3 max))
					list.Add(new Box { c = c, rb = c.attachedRigidbody, min = min, max = max });
			return list;
		}

		// One physics step: bodies move, then pairs are compared and their messages sent.
		internal static void Simulate()
		{
			foreach (Rigidbody r in EngineHost.bodies.ToArray())
				if (!r.destroyed && !r.isKinematic && r.gameObject.activeInHierarchy) r.transform.position += r.velocity * Time.fixedDeltaTime;

			List<Box> boxes = Boxes();
			var seen = new HashSet<long>();
			var enter = new List<Pair>();
			var stay = new List<Pair>();
			for (int i = 0; i < boxes.Count; i++)
			{
				Box x = boxes[i];
				if (x.rb == null) continue;
				for (int j = 0; j < boxes.Count; j++)
				{
					Box y = boxes[j];
					if (i == j || (y.rb != null && j < i) || ReferenceEquals(x.rb, y.rb)) continue;
					if (x.min.x > y.max.x || x.max.x < y.min.x || x.min.y > y.max.y || x.max.y < y.min.y || x.min.z > y.max.z || x.max.z < y.min.z) continue;
					int p = Math.Min(x.c.id, y.c.id), q = Math.Max(x.c.id, y.c.id);
					long key = ((long)p << 32) | (uint)q;
					seen.Add(key);
					if (pairs.TryGetValue(key, out Pair pair)) stay.Add(pair);
					else { pair = new Pair { a = x.c, b = y.c, trigger = x.c.isTrigger || y.c.isTrigger }; pairs[key] = pair; enter.Add(pair); }
				}
			}
			var exit = new List<Pair>();
			foreach (KeyValuePair<long, Pair> kv in pairs) if (!seen.Contains(kv.Key)) exit.Add(kv.Value);
			foreach (long k in new List<long>(pairs.Keys)) if (!seen.Contains(k)) pairs.Remove(k);
			foreach (Pair p in enter) Send(p, "Enter");
			foreach (Pair p in stay) Send(p, "Stay");
			foreach (Pair p in exit) Send(p, "Exit");
		}

		static void Send(Pair p, string phase)
		{
			string message = (p.trigger ? "OnTrigger" : "OnCollision") + phase;
			Deliver(p.a, p.b, message, p.trigger);
			Deliver(p.b, p.a, message, p.trigger);
		}
		// To the behaviours on the collider's own object, if it and the object are still there and active.
		static void Deliver(Collider self, Collider other, string message, bool trigger)
		{
			GameObject g = self.gameObject;
			if (self.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && b.awoken) EngineHost.Send(b, message, trigger ? (object)other : new Collision(other));
		}

		/// <summary>Sweeps a sphere along `direction`; the nearest active box it meets within maxDistance (boxes grown by
		/// the radius, so corners are generous). Boxes that already hold the start point are skipped, as in the engine.</summary>
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude < 0.5f) return false;
			float best = float.PositiveInfinity;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			foreach (Box b in Boxes())
			{
				float[] lo = { b.min.x - radius, b.min.y - radius, b.min.z - radius }, hi = { b.max.x + radius, b.max.y + radius, b.max.z + radius };
				float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					if (Math.Abs(dir[k]) < 1e-9f) { miss = o[k] < lo[k] || o[k] > hi[k]; continue; }
					float ta = (lo[k] - o[k]) / dir[k], tb = (hi[k] - o[k]) / dir[k];
					t0 = Math.Max(t0, Math.Min(ta, tb)); t1 = Math.Min(t1, Math.Max(ta, tb));
				}
				if (miss || t0 > t1 || t0 <= 0f || t0 > maxDistance || t0 >= best) continue;
				best = t0;
				hitInfo = new RaycastHit { collider = b.c };
			}
			return hitInfo.collider != null;
		}
	}
}

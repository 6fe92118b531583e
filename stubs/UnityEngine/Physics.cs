// Stand-in of the engine's physics (UnityEngine.Physics2D, Physics, colliders, rigidbodies): values are kept, no simulation; raycasts hit the enabled colliders for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	// --- 2D
	public class Collider2D : Behaviour
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Contains(Vector2 p) { Bounds b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
		// Distance along the ray to the entry point (0 when the origin is inside), or -1.
		internal virtual float Hit(Vector2 origin, Vector2 dir, float maxDist, out Vector2 normal)
		{
			normal = -dir;
			if (Contains(origin)) return 0f;
			Bounds b = bounds;
			float d;
			// A rotated BoxCollider2D is tested as its enclosing axis-aligned bounds, so a ray
			// near its corners can hit where Unity's test against the real box would miss.
			if (!Physics.RayBox(new Vector3(origin.x, origin.y, 0f), new Vector3(dir.x, dir.y, 0f), new Vector3(b.min.x, b.min.y, -1f), new Vector3(b.max.x, b.max.y, 1f), out d) || d > maxDist) return -1f;
			Vector2 p = origin + dir * d;
			const float e = 1e-4f;
			if (Math.Abs(p.x - b.min.x) < e) normal = Vector2.left; else if (Math.Abs(p.x - b.max.x) < e) normal = Vector2.right;
			else if (Math.Abs(p.y - b.min.y) < e) normal = Vector2.down; else normal = Vector2.up;
			return d;
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		// World bounds of the (possibly rotated) box.
		public override Bounds bounds
		{
			get
			{
				Vector2 h = size * 0.5f;
				Bounds b = new Bounds(transform.position, Vector3.zero);
				for (int i = 0; i < 4; i++)
					b.Encapsulate(transform.TransformPoint(new Vector2((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y)));
				return b;
			}
		}
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		Vector2 Center { get { return transform.position; } }
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds(Center, new Vector3(2f * r, 2f * r, 0f)); } }
		internal override bool Contains(Vector2 p) { return (p - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
		internal override float Hit(Vector2 origin, Vector2 dir, float maxDist, out Vector2 normal)
		{
			normal = -dir;
			if (Contains(origin)) return 0f;
			Vector2 m = origin - Center;
			float r = WorldRadius, bq = Vector2.Dot(m, dir), c = m.sqrMagnitude - r * r, disc = bq * bq - c;
			if (disc < 0f) return -1f;
			float d = -bq - (float)Math.Sqrt(disc);
			if (d < 0f || d > maxDist) return -1f;
			normal = (origin + dir * d - Center).normalized;
			return d;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		// An impulse changes the velocity at once; a force is kept as the velocity it would add over a fixed step (mass 1).
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (isKinematic) return;
			// Unity applies a Force at the next physics step and divides it by the body's mass.
			// Here velocity changes during the call, with no mass.
			velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
		}
		public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }
		public void AddTorque(float torque, ForceMode2D mode) { if (!isKinematic) angularVelocity += mode == ForceMode2D.Impulse ? torque : torque * Time.fixedDeltaTime; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; set; }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static bool queriesStartInColliders { get; set; } = true;

		static IEnumerable<Collider2D> Colliders(int layerMask)
		{
			foreach (Collider2D c in (Collider2D[])Object.FindObjectsOfType(typeof(Collider2D)))
				if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0) yield return c;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D[] all = RaycastAll(origin, direction, distance, layerMask);
			return all.Length > 0 ? all[0] : default(RaycastHit2D);
		}
		// Every enabled collider on the ray, nearest first.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.normalized;
			var hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Colliders(layerMask))
			{
				Vector2 n;
				float d = c.Hit(origin, dir, distance, out n);
				if (d < 0f || (d == 0f && !queriesStartInColliders)) continue;
				hits.Add(new RaycastHit2D { collider = c, point = origin + dir * d, normal = n, distance = d });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	// --- 3D
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				Vector3 h = size * 0.5f;
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z)));
				return b;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		// Impulse and VelocityChange change the velocity at once; Force and Acceleration over one fixed step (mass 1).
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
		}
		/// <summary>
		/// The position is set at once. Unity's MovePosition moves the body during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector3 p) { transform.position = p; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public struct ContactPoint
	{
		public Vector3 normal { get; set; }
	}

	public class Collision
	{
		public Collider collider { get; set; }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// Slab test of a ray against an axis-aligned box: distance to entry (0 when inside).
		internal static bool RayBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float dist)
		{
			float tmin = 0f, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) { dist = 0f; return false; } continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) { dist = 0f; return false; }
			}
			dist = tmin;
			return true;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] all = RaycastAll(origin, direction, maxDistance, layerMask);
			hitInfo = all.Length > 0 ? all[0] : default(RaycastHit);
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
		// Every enabled collider's world bounds on the ray, nearest first.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector3 dir = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Each collider is tested as its world axis-aligned bounds, and a collider type
				// without its own bounds is a zero-size box. Unity tests the actual shape.
				Bounds b = c.bounds;
				float d;
				// An origin inside the bounds gives a hit at distance 0. Unity's 3D raycasts do
				// not detect colliders the ray starts inside.
				if (!RayBox(origin, dir, b.min, b.max, out d) || d > maxDistance) continue;
				Vector3 p = origin + dir * d;
				hits.Add(new RaycastHit { point = p, distance = d });
			}
			hits.Sort((a, b2) => a.distance.CompareTo(b2.distance));
			return hits.ToArray();
		}
	}
}

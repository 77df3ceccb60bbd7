// Stand-in for Unity's physics on axis-aligned boxes (Collider, BoxCollider, MeshCollider, CharacterController, Physics): only what the project calls.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		/// <summary>World-space box; the base is a unit box scaled by the transform.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.Abs(transform.lossyScale)); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Abs(Vector3.Scale(size, transform.lossyScale))); } }
	}

	public class MeshCollider : Collider
	{
		public override Bounds bounds { get { var r = GetComponent<Renderer>(); return r ? r.bounds : base.bounds; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public bool isGrounded { get; private set; }
		public override Bounds bounds
		{
			get { var s = Vector3.Abs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), new Vector3(2 * radius * s.x, Math.Max(height, 2 * radius) * s.y, 2 * radius * s.z)); }
		}
		/// <summary>Moves sideways freely, then vertically; a downward move stops on top of any solid box below (isGrounded); its own hierarchy's colliders are ignored.</summary>
		public CollisionFlags Move(Vector3 m)
		{
			if (!enabled || !Live) return CollisionFlags.None;
			transform.position += new Vector3(m.x, 0, m.z);
			var f = CollisionFlags.None;
			if (m.y < 0)
			{
				var b = bounds;
				float floor = float.NegativeInfinity;
				foreach (var c in Host.Colliders())
				{
					var t = c.transform;
					while (t && t != transform) t = t.p;
					if (c.isTrigger || t) continue;
					var k = c.bounds;
					if (k.max.y <= b.center.y && b.min.y + m.y <= k.max.y && Host.Overlap(b, k, false)) floor = Math.Max(floor, k.max.y);
				}
				if (floor > float.NegativeInfinity) { m.y = floor - b.min.y; f = CollisionFlags.Below; }
			}
			transform.position += new Vector3(0, m.y, 0);
			isGrounded = f == CollisionFlags.Below;
			return f;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity) { return Cast(ray.origin, ray.direction, distance, out hit); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Cast(start, end - start, (end - start).magnitude, out hit); }
		/// <summary>Nearest solid box whose surface the ray meets within the distance (slab test); boxes holding the origin are skipped.</summary>
		static bool Cast(Vector3 o, Vector3 d, float dist, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			d = d.normalized;
			foreach (var c in Host.Colliders().Where(c => !c.isTrigger).ToList())
			{
				Bounds b = c.bounds;
				Vector3 lo = b.min, hi = b.max;
				float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
				for (int i = 0; i < 3 && t0 <= t1; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) t0 = float.PositiveInfinity; continue; }
					float a = (lo[i] - o[i]) / d[i], e = (hi[i] - o[i]) / d[i];
					t0 = Math.Max(t0, Math.Min(a, e)); t1 = Math.Min(t1, Math.Max(a, e));
				}
				if (t0 <= t1 && t0 >= 0 && t0 <= dist) { dist = t0; hit = new RaycastHit { point = o + d * t0, distance = t0, collider = c }; }
			}
			return hit.collider != null;
		}
	}
}

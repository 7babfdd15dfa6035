// Stand-in for the Unity engine's physics: colliders as boxes and spheres, and Physics.Raycast against them.
// There is no solver: trigger and collision messages are sent by the host or a test, as the engine would.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Transform transform { get { return collider?.transform; } }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public Vector3 ClosestPoint(Vector3 p) { return Vector3.Min(Vector3.Max(p, min), max); }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>The collider's shape as a box in its own space.</summary>
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		public Bounds bounds
		{
			get
			{
				Bounds b = LocalBox;
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 c = transform.TransformPoint(new Vector3((i & 1) == 0 ? b.min.x : b.max.x, (i & 2) == 0 ? b.min.y : b.max.y, (i & 4) == 0 ? b.min.z : b.max.z));
					lo = Vector3.Min(lo, c); hi = Vector3.Max(hi, c);
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

		/// <summary>Where the ray first meets the collider, in world distance; the box test runs in the collider's own space.</summary>
		internal virtual bool Intersect(Ray ray, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Bounds b = LocalBox;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < b.min[i] || o[i] > b.max[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) tmin = t1;
				tmax = Math.Min(tmax, t2);
			}
			distance = tmin;
			// As in Unity, a ray that starts inside a collider does not detect it.
			return tmin >= 0 && tmax >= tmin;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * radius * 2f); } }
		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			distance = 0;
			// As in Unity, a ray that starts inside the sphere (q < 0) does not detect it.
			if (disc < 0 || q < 0) return false;
			distance = -b - (float)Math.Sqrt(disc);
			if (distance < 0) distance = -b + (float)Math.Sqrt(disc);
			return distance >= 0;
		}
	}

	public class MeshCollider : Collider
	{
		public bool convex { get; set; }
		/// <summary>No meshes here: a mesh collider is its object's unit box.</summary>
		internal override Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
	}

	public enum CollisionFlags { None = 0, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		/// <summary>No solver: the host or a test says whether the controller stands on the ground.</summary>
		public bool isGrounded { get; set; } = true;
		internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }
		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled) return CollisionFlags.None;
			// The ground holds a grounded controller: the downward part of the motion is dropped.
			if (isGrounded && motion.y < 0) motion.y = 0;
			transform.position += motion;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class Collision
	{
		public Collider collider { get; set; }
		public GameObject gameObject { get { return collider?.gameObject; } }
		public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
	}
	public struct ContactPoint
	{
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo); }
		/// <summary>The nearest collider the ray meets, triggers included, as Unity's default query does.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = Mathf.Infinity;
			bool any = false;
			foreach (GameObject go in Engine.Objects.ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Collider c in go.components.OfType<Collider>())
				{
					if (!c.enabled || c.destroyed) continue;
					if (c.Intersect(ray, out float d) && d <= best)
					{
						best = d; any = true;
						hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
					}
				}
			}
			return any;
		}
	}
}

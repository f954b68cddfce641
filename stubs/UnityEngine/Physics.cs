// Stand-in for UnityEngine's 3D physics: colliders, raycasts, sphere casts, rigidbodies, trigger and collision messages (Unity can't be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => go.GetComponentInParent<Rigidbody>(true);
		public abstract Bounds bounds { get; }
		public abstract Vector3 ClosestPoint(Vector3 position);
		internal abstract bool Sphere(out Vector3 center, out float radius);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
				return b;
			}
		}
		/// <summary>
		/// The box is taken as the world axis-aligned bounds of its eight transformed corners, so
		/// for a rotated box this point, the raycasts and the overlaps all use that larger box,
		/// unlike Unity, which uses the oriented box.
		/// </summary>
		public override Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
		internal override bool Sphere(out Vector3 center, out float radius) { center = default; radius = 0f; return false; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * WorldRadius * 2f);
		public override Vector3 ClosestPoint(Vector3 position)
		{
			Vector3 c = transform.TransformPoint(center), d = position - c;
			return d.magnitude <= WorldRadius ? position : c + d.normalized * WorldRadius;
		}
		internal override bool Sphere(out Vector3 center, out float radius) { center = transform.TransformPoint(this.center); radius = WorldRadius; return true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public float mass { get; set; } = 1f;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		[NonSerialized] internal Vector3 accel, push;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force) accel += force / mass;
			else if (mode == ForceMode.Acceleration) accel += force;
			else if (mode == ForceMode.Impulse) push += force / mass;
			else push += force;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(origin, direction, out _, maxDistance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = Cast(origin, direction, 0f, maxDistance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}
		public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(ray.origin, ray.direction, out _, maxDistance, layerMask);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Cast(origin, direction, 0f, maxDistance, layerMask).ToArray();
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => RaycastAll(ray.origin, ray.direction, maxDistance, layerMask);
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Cast(origin, direction, radius, maxDistance, layerMask).ToArray();
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => SphereCastAll(ray.origin, radius, ray.direction, maxDistance, layerMask);

		static IEnumerable<Collider> Live() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled).ToArray();

		// A sphere of radius r (0 for a ray) swept from origin along direction; a ray ignores colliders it starts inside.
		static IEnumerable<RaycastHit> Cast(Vector3 origin, Vector3 direction, float r, float max, int mask)
		{
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) yield break;
			foreach (Collider c in Live())
				if ((mask & (1 << c.go.layer)) != 0 && Sweep(c, origin, d, r, max, out float t))
				{
					if (t <= 0f && r <= 0f) continue;
					yield return new RaycastHit { collider = c, distance = t, point = t <= 0f ? Vector3.zero : r > 0f ? c.ClosestPoint(origin + d * t) : origin + d * t };
				}
		}

		static bool Sweep(Collider c, Vector3 o, Vector3 d, float r, float max, out float t)
		{
			t = 0f;
			if (c.Sphere(out Vector3 center, out float radius))
			{
				Vector3 m = o - center;
				float R = radius + r, b = Vector3.Dot(m, d), q = m.sqrMagnitude - R * R;
				if (q <= 0f) return true;
				float disc = b * b - q;
				if (b > 0f || disc < 0f) return false;
				t = -b - Mathf.Sqrt(disc);
				return t <= max;
			}
			Bounds box = c.bounds;
			float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = box.min[i] - r, hi = box.max[i] + r;
				if (Mathf.Abs(d[i]) < 1E-09f) { if (o[i] < lo || o[i] > hi) return false; continue; }
				float a = (lo - o[i]) / d[i], e = (hi - o[i]) / d[i];
				t0 = Mathf.Max(t0, Mathf.Min(a, e));
				t1 = Mathf.Min(t1, Mathf.Max(a, e));
			}
			t0 = Mathf.Max(t0, 0f);
			t1 = Mathf.Min(t1, max);
			if (t0 > t1) return false;
			t = t0;
			Func<float, float> dist = s => (box.ClosestPoint(o + d * s) - (o + d * s)).magnitude;
			float eps = 1E-04f * (1f + r);
			if (r <= 0f || dist(t0) <= r + eps) return true;
			float closestLo = t0, closestHi = t1;
			for (int k = 0; k < 60; k++)
			{
				float m1 = closestLo + (closestHi - closestLo) / 3f, m2 = closestHi - (closestHi - closestLo) / 3f;
				if (dist(m1) <= dist(m2)) closestHi = m2; else closestLo = m1;
			}
			if (dist(closestLo) > r + eps) return false;
			float miss = t0, hit = closestLo;
			for (int k = 0; k < 40; k++)
			{
				float mid = (miss + hit) / 2f;
				if (dist(mid) <= r + eps) hit = mid; else miss = mid;
			}
			t = hit;
			return true;
		}

		static bool Overlap(Collider a, Collider b, out Vector3 point)
		{
			if (a.Sphere(out Vector3 ca, out float ra) || b.Sphere(out ca, out ra))
			{
				Collider other = a.Sphere(out _, out _) ? b : a;
				point = other.ClosestPoint(ca);
				return (point - ca).magnitude <= ra;
			}
			Bounds x = a.bounds, y = b.bounds;
			point = (Vector3.Max(x.min, y.min) + Vector3.Min(x.max, y.max)) * 0.5f;
			return x.Intersects(y);
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody body in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Rigidbody>()).ToArray())
			{
				if (!body.isKinematic)
				{
					// Bodies only move here; overlapping colliders get messages but are never
					// pushed apart, unlike Unity, which resolves contacts between non-kinematic
					// bodies.
					body.velocity += body.push + (body.accel + (body.useGravity ? gravity : Vector3.zero)) * dt;
					body.transform.position += body.velocity * dt;
				}
				body.accel = body.push = Vector3.zero;
			}
			Collider[] all = Live().ToArray();
			Rigidbody[] bodies = all.Select(c => c.attachedRigidbody).ToArray();
			var now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !(ra != null && !ra.isKinematic || rb != null && !rb.isKinematic) || !Overlap(a, b, out Vector3 p)) continue;
					now[(a, b)] = trigger;
					string phase = contacts.ContainsKey((a, b)) || contacts.ContainsKey((b, a)) ? "Stay" : "Enter";
					Notify(a, b, trigger, phase, p);
				}
			foreach (var k in contacts)
				if (!now.ContainsKey(k.Key) && !now.ContainsKey((k.Key.Item2, k.Key.Item1)) && all.Contains(k.Key.Item1) && all.Contains(k.Key.Item2))
					Notify(k.Key.Item1, k.Key.Item2, k.Value, "Exit", Vector3.zero);
			contacts = now;
		}

		static void Notify(Collider a, Collider b, bool trigger, string phase, Vector3 point)
		{
			Send(a, b, trigger, phase, point);
			Send(b, a, trigger, phase, point);
		}

		static void Send(Collider self, Collider other, bool trigger, string phase, Vector3 point)
		{
			object arg = trigger ? other : (object)new Collision { collider = other, contacts = new[] { new ContactPoint { point = point } } };
			Rigidbody body = self.attachedRigidbody;
			foreach (GameObject g in new[] { self.go, body?.go }.Where(g => g != null).Distinct())
				foreach (MonoBehaviour m in g.comps.OfType<MonoBehaviour>().ToArray())
					if (m.awoken) Engine.Message(m, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
		}

		internal static void Reset()
		{
			contacts.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}
	}
}

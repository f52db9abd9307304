// Stand-in for the Unity engine (a plain physics step: gravity, box/sphere contacts and their response, raycasts); not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public bool isKinematic { get; set; }
		[NonSerialized] internal HashSet<Collider> touching = new HashSet<Collider>();
	}

	// Surface of a collider; a collider without one has the engine's default (friction 0.6, no bounce).
	public class PhysicMaterial : Object
	{
		public float bounciness;
		public float dynamicFriction = 0.6f;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public Vector3 center;
		public PhysicMaterial material;

		internal bool Usable { get { return enabled && !destroyed && go.Live; } }

		// World-space position of the collider's center.
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}
	}

	public struct ContactPoint
	{
		internal Collider other;
		public Collider otherCollider { get { return other; } }
	}

	public class Collision
	{
		internal ContactPoint[] points;
		public ContactPoint[] contacts { get { return points; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		internal Collider hitCollider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
	}

	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "CollisionGround", 8 }, { "CollisionHomerun", 9 }, { "CollisionPole", 11 },
			{ "CollisionInFieldWall", 12 }, { "CollisionFoul", 13 }, { "CollisionFoulWall", 14 },
		};

		public static int NameToLayer(string layerName)
		{
			return layers.TryGetValue(layerName, out int layer) ? layer : -1;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity { get { return new Vector3(0f, -9.81f, 0f); } }

		static List<T> Live<T>() where T : Component
		{
			var list = new List<T>();
			foreach (GameObject g in Engine.all)
			{
				if (!g.Live) continue;
				foreach (Component c in g.components)
					if (c is T t) list.Add(t);
			}
			return list;
		}

		// One fixed step: gravity and motion of non-kinematic bodies, the response to what a body's
		// sphere touches (pushed out, no velocity into the surface, friction, bounce from the
		// materials), then OnCollisionEnter for new contacts.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Live<Rigidbody>();
			var moves = new Dictionary<Rigidbody, Vector3>();
			foreach (Rigidbody rb in bodies)
			{
				if (rb.isKinematic) { rb.touching.Clear(); continue; }
				rb.velocity = rb.velocity + gravity * dt;
				moves[rb] = rb.velocity * dt;
				rb.transform.position = rb.transform.position + moves[rb];
			}
			List<Collider> colliders = Live<Collider>();
			foreach (Rigidbody rb in bodies)
			{
				if (!moves.ContainsKey(rb) || rb.destroyed) continue;
				var now = new HashSet<Collider>();
				foreach (Collider own in rb.gameObject.GetComponents<Collider>())
				{
					if (!own.enabled) continue;
					Vector3 start = own.WorldCenter - moves[rb];
					foreach (Collider other in colliders)
					{
						if (other.go == rb.go || !other.Usable) continue;
						float t;
						bool swept = Swept(own, start, moves[rb], other, out t);
						if (!swept && !Overlap(own, other)) continue;
						now.Add(other);
						if (own is SphereCollider s)
						{
							// A centre that passed into the collider goes back to where it entered.
							if (swept && t > 0f) rb.transform.position = rb.transform.position + (start + moves[rb].normalized * t - s.WorldCenter);
							Respond(rb, s, other);
						}
					}
				}
				foreach (Collider other in now)
				{
					if (rb.touching.Contains(other)) continue;
					var collision = new Collision { points = new[] { new ContactPoint { other = other } } };
					Engine.Send(rb.gameObject, "OnCollisionEnter", collision);
				}
				rb.touching = now;
			}
		}

		// Below this speed into a surface nothing bounces, as in the engine.
		const float BounceThreshold = 2f;

		// Pushes the sphere out of the other collider, drops its velocity into the surface (or
		// bounces it back by the materials' mean bounciness) and slows the rest by their mean friction,
		// no lower than the 5/7 of its sliding speed at which a gripping sphere rolls on.
		static void Respond(Rigidbody rb, SphereCollider s, Collider other)
		{
			Vector3 n;
			float depth;
			if (!Contact(s, other, out n, out depth)) return;
			rb.transform.position = rb.transform.position + n * depth;
			Vector3 v = rb.velocity;
			float into = -Vector3.Dot(v, n);
			if (into <= 0f) return;
			PhysicMaterial a = s.material, b = other.material;
			float bounce = ((a == null ? 0f : a.bounciness) + (b == null ? 0f : b.bounciness)) / 2f;
			float friction = ((a == null ? 0.6f : a.dynamicFriction) + (b == null ? 0.6f : b.dynamicFriction)) / 2f;
			Vector3 along = v + n * into;
			float speed = along.magnitude;
			float slowed = Math.Max(speed * 5f / 7f, speed - friction * into);
			along = speed > 0f ? along * (slowed / speed) : along;
			rb.velocity = along + n * (into > BounceThreshold ? into * bounce : 0f);
		}

		// The way out of the other collider for the sphere (unit normal) and how deep it is in.
		static bool Contact(SphereCollider s, Collider other, out Vector3 n, out float depth)
		{
			Vector3 c = s.WorldCenter;
			float r = s.WorldRadius;
			n = Vector3.up;
			depth = 0f;
			if (other is SphereCollider o)
			{
				Vector3 d = c - o.WorldCenter;
				if (d.magnitude > 1e-5f) n = d.normalized;
				depth = r + o.WorldRadius - d.magnitude;
				return depth > 0f;
			}
			if (!(other is BoxCollider b)) return false;
			Vector3 local = b.transform.InverseTransformPoint(c) - b.center;
			Vector3 h = b.size * 0.5f;
			var clamped = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
			Vector3 outside = c - b.transform.TransformPoint(clamped + b.center);
			if (outside.magnitude > 1e-4f)
			{
				n = outside.normalized;
				depth = r - outside.magnitude;
				return depth > 0f;
			}
			// The centre is in the box: out through the nearest face.
			Vector3 scale = b.transform.lossyScale;
			float[] gap = { (h.x - Math.Abs(local.x)) * Math.Abs(scale.x), (h.y - Math.Abs(local.y)) * Math.Abs(scale.y), (h.z - Math.Abs(local.z)) * Math.Abs(scale.z) };
			int axis = gap[0] <= gap[1] && gap[0] <= gap[2] ? 0 : gap[1] <= gap[2] ? 1 : 2;
			Vector3 face = axis == 0 ? new Vector3(local.x < 0f ? -1f : 1f, 0f, 0f) : axis == 1 ? new Vector3(0f, local.y < 0f ? -1f : 1f, 0f) : new Vector3(0f, 0f, local.z < 0f ? -1f : 1f);
			n = (b.transform.rotation * face).normalized;
			depth = r + gap[axis];
			return true;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
				return Vector3.Distance(sa.WorldCenter, sb.WorldCenter) <= sa.WorldRadius + sb.WorldRadius;
			if (a is SphereCollider s1 && b is BoxCollider b1) return SphereBox(s1, b1);
			if (a is BoxCollider b2 && b is SphereCollider s2) return SphereBox(s2, b2);
			if (a is BoxCollider ba && b is BoxCollider bb)
			{
				Bounds(ba, out Vector3 amin, out Vector3 amax);
				Bounds(bb, out Vector3 bmin, out Vector3 bmax);
				return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
			}
			return false;
		}

		// Whether a sphere's centre entered the other collider during this step's move from start,
		// and how far along the move (t).
		static bool Swept(Collider own, Vector3 start, Vector3 move, Collider other, out float t)
		{
			t = 0f;
			float length = move.magnitude;
			if (!(own is SphereCollider) || length == 0f) return false;
			return Intersect(new Ray(start, move), other, out t) && t <= length;
		}

		// Closest point of the (possibly rotated and scaled) box to the sphere's centre.
		static bool SphereBox(SphereCollider s, BoxCollider b)
		{
			Vector3 c = s.WorldCenter;
			Vector3 local = b.transform.InverseTransformPoint(c) - b.center;
			Vector3 h = b.size * 0.5f;
			var clamped = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
			Vector3 closest = b.transform.TransformPoint(clamped + b.center);
			return Vector3.Distance(closest, c) <= s.WorldRadius;
		}

		// World-space axis-aligned bounds of a box collider.
		static void Bounds(BoxCollider b, out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Vector3 h = b.size * 0.5f;
			for (int i = 0; i < 8; i++)
			{
				var corner = new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
				Vector3 w = b.transform.TransformPoint(corner + b.center);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool any = false;
			if (ray.direction.sqrMagnitude == 0f) return false;
			foreach (Collider c in Live<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.go.layer)) == 0) continue;
				float t;
				if (!Intersect(ray, c, out t) || t > best) continue;
				best = t;
				any = true;
				hitInfo = new RaycastHit { hitCollider = c, distance = t, point = ray.origin + ray.direction * t };
			}
			return any;
		}

		static bool Intersect(Ray ray, Collider c, out float t)
		{
			t = 0f;
			if (c is SphereCollider s)
			{
				Vector3 oc = ray.origin - s.WorldCenter;
				float r = s.WorldRadius;
				float bq = Vector3.Dot(oc, ray.direction);
				float cq = oc.sqrMagnitude - r * r;
				float disc = bq * bq - cq;
				if (disc < 0f) return false;
				float sq = (float)Math.Sqrt(disc);
				t = -bq - sq;
				if (t < 0f) t = -bq + sq;
				if (t < 0f) return false;
				if (cq <= 0f) t = 0f;
				return true;
			}
			if (c is BoxCollider b)
			{
				// Slab test in the box's local space; the ray parameter stays the world distance.
				Vector3 o = b.transform.InverseTransformPoint(ray.origin) - b.center;
				Vector3 d = b.transform.InverseTransformPoint(ray.origin + ray.direction) - b.center - o;
				Vector3 h = b.size * 0.5f;
				float tmin = 0f, tmax = float.MaxValue;
				if (!Slab(o.x, d.x, h.x, ref tmin, ref tmax) || !Slab(o.y, d.y, h.y, ref tmin, ref tmax) || !Slab(o.z, d.z, h.z, ref tmin, ref tmax)) return false;
				t = tmin;
				return true;
			}
			return false;
		}

		static bool Slab(float o, float d, float h, ref float tmin, ref float tmax)
		{
			if (Math.Abs(d) < 1e-9f) return o >= -h && o <= h;
			float t1 = (-h - o) / d, t2 = (h - o) / d;
			if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
			tmin = Math.Max(tmin, t1);
			tmax = Math.Min(tmax, t2);
			return tmin <= tmax;
		}
	}
}

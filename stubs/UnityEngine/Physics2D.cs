// Stand-in for Unity's 2D physics, with no solver: bodies fall and move by their velocity,
// contacts come from overlapping bounds and send the trigger and collision messages, a dynamic
// body touching a solid static or kinematic collider stops, and raycasts hit exact shapes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Step is run once per rendered frame from UnityHost rather than at fixed intervals, and
	/// contacts never change angularVelocity, so bodies turn only by what scripts set, whereas
	/// Unity's solver also rotates bodies on contact.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get { return v; } set { v = value; sleeping = false; resting = false; } }
		public float angularVelocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public float mass = 1f;
		Vector2 v;
		internal bool sleeping, resting;
		/// <summary>
		/// Velocity changes at once by force / mass over one fixed step, so the new value reads
		/// back immediately; Unity queues the force and applies it only in the next physics step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity = v + force / mass * Time.fixedDeltaTime; }
		public void AddTorque(float torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; sleeping = false; resting = false; }
		public void Sleep() { v = Vector2.zero; angularVelocity = 0; sleeping = true; }
		public bool IsAwake() { return !sleeping; }
		internal bool Dynamic { get { return !isKinematic && !destroyed && gameObject.activeInHierarchy; } }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.gameObject.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal abstract List<Vector2> Outline();
		internal virtual bool Closed { get { return true; } }
		internal void Bounds(out Vector2 min, out Vector2 max)
		{
			var pts = Outline();
			min = new Vector2(pts.Min(p => p.x), pts.Min(p => p.y));
			max = new Vector2(pts.Max(p => p.x), pts.Max(p => p.y));
		}
		protected Vector2 World(Vector2 local) { return transform.TransformPoint(local + offset); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override List<Vector2> Outline()
		{
			float x = size.x / 2, y = size.y / 2;
			return new List<Vector2> { World(new Vector2(-x, -y)), World(new Vector2(x, -y)), World(new Vector2(x, y)), World(new Vector2(-x, y)) };
		}
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		internal override List<Vector2> Outline() { return points.Select(World).ToList(); }
	}

	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
		internal override List<Vector2> Outline() { return points.Select(World).ToList(); }
		internal override bool Closed { get { return false; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal Vector2 Center { get { return World(Vector2.zero); } }
		internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal override List<Vector2> Outline()
		{
			Vector2 c = Center; float r = WorldRadius;
			return new List<Vector2> { c + new Vector2(-r, -r), c + new Vector2(r, r) };
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;
	}

	public struct RaycastHit2D
	{
		public Vector2 point, normal;
		public float distance, fraction;
		public Collider2D collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D, bool)> contacts = new HashSet<(Collider2D, Collider2D, bool)>();
		static readonly bool[,] ignored = new bool[32, 32];

		// The project's layer collision matrix.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		static List<Collider2D> Colliders()
		{
			return UnityHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		internal static void Step(float dt)
		{
			var bodies = UnityHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList();
			foreach (var b in bodies)
			{
				if (!b.Dynamic || b.sleeping || b.resting) continue;
				b.velocity = b.velocity + gravity * b.gravityScale * dt;
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
				if (b.angularVelocity != 0) b.transform.Rotate(new Vector3(0, 0, b.angularVelocity * dt));
			}

			var cols = Colliders();
			var now = new HashSet<(Collider2D, Collider2D, bool)>();
			var bounds = cols.ToDictionary(c => c, c => { c.Bounds(out var mn, out var mx); return (mn, mx); });
			var attached = cols.ToDictionary(c => c, c => c.attachedRigidbody);
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					Rigidbody2D ra = attached[a], rb = attached[b];
					if (ra == null && rb == null || ra == rb || ignored[a.gameObject.layer, b.gameObject.layer]) continue;
					var (amin, amax) = bounds[a]; var (bmin, bmax) = bounds[b];
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y) continue;
					if (!a.Closed && !Crosses(a, bmin, bmax) || !b.Closed && !Crosses(b, amin, amax)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !(ra != null && ra.Dynamic) && !(rb != null && rb.Dynamic)) continue;
					now.Add((a, b, trigger));
				}

			var stops = new List<Rigidbody2D>();
			foreach (var pair in now.ToList())
			{
				if (!Live(pair.Item1) || !Live(pair.Item2)) { now.Remove(pair); continue; }
				string stage = contacts.Contains(pair) ? "Stay2D" : "Enter2D";
				Send(pair, stage);
				if (!pair.Item3)
				{
					Rigidbody2D ra = pair.Item1.attachedRigidbody, rb = pair.Item2.attachedRigidbody;
					bool da = ra != null && ra.Dynamic, db = rb != null && rb.Dynamic;
					if (da && !db) stops.Add(ra);
					if (db && !da) stops.Add(rb);
				}
			}
			foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair, "Exit2D");
			contacts = now;
			foreach (var b in bodies) b.resting = false;
			foreach (var b in stops) { b.velocity = Vector2.zero; b.resting = true; }
		}

		// An edge collider touches only along its segments: the other's bounds must cross one.
		static bool Crosses(Collider2D edge, Vector2 min, Vector2 max)
		{
			var pts = edge.Outline();
			for (int i = 0; i + 1 < pts.Count; i++)
			{
				Vector2 p = pts[i], d = pts[i + 1] - p;
				float t0 = 0, t1 = 1;
				float[] dir = { -d.x, d.x, -d.y, d.y }, room = { p.x - min.x, max.x - p.x, p.y - min.y, max.y - p.y };
				for (int k = 0; k < 4 && t0 <= t1; k++)
				{
					if (dir[k] == 0) { if (room[k] < 0) t1 = -1; continue; }
					float r = room[k] / dir[k];
					if (dir[k] < 0) t0 = Math.Max(t0, r); else t1 = Math.Min(t1, r);
				}
				if (t0 <= t1) return true;
			}
			return false;
		}

		// A collider turned off by an earlier message of this step sends no more.
		static bool Live(Collider2D c) { return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy; }

		static void Send((Collider2D, Collider2D, bool) pair, string stage)
		{
			Collider2D a = pair.Item1, b = pair.Item2;
			if (pair.Item3)
			{
				Deliver(a, "OnTrigger" + stage, b);
				Deliver(b, "OnTrigger" + stage, a);
				return;
			}
			a.Bounds(out var amin, out var amax); b.Bounds(out var bmin, out var bmax);
			// The one contact point is the centre of the two bounds' overlap, not a point where
			// the shapes touch as Unity reports.
			var point = new Vector2((Math.Max(amin.x, bmin.x) + Math.Min(amax.x, bmax.x)) / 2, (Math.Max(amin.y, bmin.y) + Math.Min(amax.y, bmax.y)) / 2);
			Vector2 va = Velocity(a), vb = Velocity(b);
			Deliver(a, "OnCollision" + stage, new Collision2D { collider = b, contacts = new[] { new ContactPoint2D { point = point } }, relativeVelocity = vb - va });
			Deliver(b, "OnCollision" + stage, new Collision2D { collider = a, contacts = new[] { new ContactPoint2D { point = point } }, relativeVelocity = va - vb });
		}
		static Vector2 Velocity(Collider2D c) { var rb = c.attachedRigidbody; return rb == null ? Vector2.zero : rb.velocity; }

		static void Deliver(Collider2D self, string message, object arg)
		{
			UnityHost.Message(self.gameObject, message, arg);
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) UnityHost.Message(rb.gameObject, message, arg);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			direction = direction.normalized;
			var best = new RaycastHit2D();
			float bestT = distance;
			foreach (var c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (Cast(c, origin, direction, out float t, out Vector2 normal) && t <= bestT && (best.collider == null || t < bestT))
				{
					bestT = t;
					best = new RaycastHit2D { collider = c, point = origin + direction * t, normal = normal, distance = t, fraction = float.IsInfinity(distance) ? 0 : t / distance };
				}
			}
			return best;
		}

		static bool Cast(Collider2D c, Vector2 o, Vector2 d, out float t, out Vector2 normal)
		{
			t = float.MaxValue; normal = Vector2.zero;
			if (c is CircleCollider2D circle)
			{
				Vector2 m = o - circle.Center; float r = circle.WorldRadius;
				float bq = Vector2.Dot(m, d), cq = Vector2.Dot(m, m) - r * r;
				if (cq <= 0) { t = 0; normal = -d; return true; }
				float disc = bq * bq - cq;
				if (bq > 0 || disc < 0) return false;
				t = -bq - (float)Math.Sqrt(disc);
				normal = (o + d * t - circle.Center).normalized;
				return true;
			}
			var pts = c.Outline();
			if (c.Closed && Inside(pts, o)) { t = 0; normal = -d; return true; }
			int n = c.Closed ? pts.Count : pts.Count - 1;
			for (int i = 0; i < n; i++)
			{
				Vector2 p = pts[i], q = pts[(i + 1) % pts.Count], e = q - p;
				float den = d.x * e.y - d.y * e.x;
				if (Math.Abs(den) < 1e-9f) continue;
				Vector2 w = p - o;
				float s = (w.x * e.y - w.y * e.x) / den, u = (w.x * d.y - w.y * d.x) / den;
				if (s < 0 || u < 0 || u > 1 || s >= t) continue;
				t = s;
				normal = new Vector2(-e.y, e.x).normalized;
				if (Vector2.Dot(normal, d) > 0) normal = -normal;
			}
			return t < float.MaxValue;
		}

		static bool Inside(List<Vector2> poly, Vector2 p)
		{
			bool inside = false;
			for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
				if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
					inside = !inside;
			return inside;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			// Each collider is tested by its axis-aligned bounds rather than its real shape, and
			// colliders on every layer are returned, whereas Unity's default mask leaves out the
			// Ignore Raycast layer.
			return Colliders().Where(c =>
			{
				c.Bounds(out var mn, out var mx);
				float x = Mathf.Clamp(point.x, mn.x, mx.x), y = Mathf.Clamp(point.y, mn.y, mx.y);
				return (new Vector2(x, y) - point).magnitude <= radius;
			}).ToArray();
		}
	}
}

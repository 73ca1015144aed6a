// Stand-in for the Unity engine (host, not rebuilt): plain 2D physics — bodies move by their velocity each fixed step,
// circle and axis-aligned box overlaps send the trigger/collision messages, a point query. No solver (no bounce, no gravity).
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;

namespace UnityEngine
{
	// Mass 1: a force changes the velocity by force * dt in the next step.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce(Vector2 force)
		{
			if (!isKinematic) this.force += force;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		// The body on this object or the nearest parent.
		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t != null; t = t.par)
				if (t.go.GetComponent<Rigidbody2D>() is Rigidbody2D r) return r;
			return null;
		}

		internal Vector2 Center => transform.position;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float R { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(size.x * Math.Abs(s.x) / 2, size.y * Math.Abs(s.y) / 2); } }
	}

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
		public Vector2 normal { get; internal set; }
	}

	// Seen by the receiver: gameObject/transform are the other collider's; the normal points from the other collider toward the receiver.
	public class Collision2D
	{
		internal Collider2D collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public ContactPoint2D[] contacts { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics2D
	{
		// The pairs overlapping after the last step: whether a trigger is one of them, and each one's body.
		static Dictionary<(Collider2D a, Collider2D b), (bool trigger, Rigidbody2D ra, Rigidbody2D rb)> touching =
			new Dictionary<(Collider2D, Collider2D), (bool, Rigidbody2D, Rigidbody2D)>();

		internal static void Clear() => touching.Clear();

		// Enabled colliders on active scene objects, in creation order.
		static List<Collider2D> Colliders()
		{
			var list = new List<Collider2D>();
			foreach (GameObject g in Engine.SceneObjects)
				if (g.activeInHierarchy)
					foreach (Component c in g.comps) if (c is Collider2D k && k.enabled) list.Add(k);
			return list;
		}

		// Any direction: the first collider that contains the origin (collider null when none).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			new RaycastHit2D { collider = Colliders().FirstOrDefault(c => Contains(c, origin)) };

		static bool Contains(Collider2D c, Vector2 p)
		{
			Vector2 d = p - c.Center;
			if (c is CircleCollider2D circle) return d.magnitude <= circle.R;
			return c is BoxCollider2D box && Math.Abs(d.x) <= box.Half.x && Math.Abs(d.y) <= box.Half.y;
		}

		// One fixed step: bodies move, then every overlapping pair (at least one with a body) gets Enter/Stay/Exit.
		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.SceneObjects)
				if (g.activeInHierarchy)
					foreach (Rigidbody2D rb in g.comps.OfType<Rigidbody2D>().ToArray())
					{
						rb.velocity += rb.force * dt;
						rb.force = Vector2.zero;
						Transform t = rb.transform;
						if (rb.velocity.x != 0 || rb.velocity.y != 0) t.position += new Vector3(rb.velocity.x * dt, rb.velocity.y * dt, 0);
						if (rb.angularVelocity != 0) t.rotation = Quaternion.Euler(0, 0, rb.angularVelocity * dt) * t.rotation;
					}
			var cols = Colliders().Select(c => (c, c.Body())).ToList();
			var now = new Dictionary<(Collider2D a, Collider2D b), (bool trigger, Rigidbody2D ra, Rigidbody2D rb)>();
			var found = new List<(Collider2D a, Collider2D b, Vector2 p, Vector2 n)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var (a, ra) = cols[i];
					var (b, rb) = cols[j];
					if (ra == (object)rb || !Touch(a, b, out Vector2 p, out Vector2 n)) continue;
					now[(a, b)] = (a.isTrigger || b.isTrigger, ra, rb);
					found.Add((a, b, p, n));
				}
			var before = touching;
			touching = now;
			foreach (var kv in before)
				if (!now.ContainsKey(kv.Key)) Notify(kv.Key.a, kv.Key.b, kv.Value, "Exit", default, default);
			foreach (var (a, b, p, n) in found)
				Notify(a, b, now[(a, b)], before.ContainsKey((a, b)) ? "Stay" : "Enter", p, n);
		}

		// n points from a toward b.
		static void Notify(Collider2D a, Collider2D b, (bool trigger, Rigidbody2D ra, Rigidbody2D rb) k, string stage, Vector2 p, Vector2 n)
		{
			string msg = (k.trigger ? "OnTrigger" : "OnCollision") + stage + "2D";
			bool exit = stage == "Exit";
			Deliver(a, k.ra, msg, k.trigger ? b : (object)Hit(b, p, -n, exit), exit);
			Deliver(b, k.rb, msg, k.trigger ? a : (object)Hit(a, p, n, exit), exit);
		}

		static Collision2D Hit(Collider2D other, Vector2 p, Vector2 n, bool exit) =>
			new Collision2D { collider = other, contacts = exit ? new ContactPoint2D[0] : new[] { new ContactPoint2D { point = p, normal = n } } };

		// To every MonoBehaviour on the collider's object and on its body's object.
		static void Deliver(Collider2D own, Rigidbody2D r, string msg, object arg, bool exit)
		{
			if (!own) return;
			foreach (GameObject g in r && r.go != own.go ? new[] { own.go, r.go } : new[] { own.go })
				if (g && (exit || g.activeInHierarchy))
					foreach (Component c in g.comps.ToArray()) Engine.Send(c, msg, arg);
		}

		// Overlap of two shapes, with a contact point between them and the normal n from a toward b.
		static bool Touch(Collider2D a, Collider2D b, out Vector2 p, out Vector2 n)
		{
			p = n = Vector2.zero;
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
			{
				Vector2 pa = ca.Center, pb = cb.Center, d = pb - pa;
				float m = d.magnitude, r1 = ca.R, r2 = cb.R;
				n = m > 1e-6f ? d / m : Vector2.up;
				p = (pa + n * r1 + pb - n * r2) / 2;
				return m < r1 + r2;
			}
			if (a is BoxCollider2D xa && b is CircleCollider2D xb) return BoxCircle(xa, xb, out p, out n);
			if (a is CircleCollider2D ya && b is BoxCollider2D yb)
			{
				bool hit = BoxCircle(yb, ya, out p, out n);
				n = -n;
				return hit;
			}
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
			{
				Vector2 pa = ba.Center, pb = bb.Center, ha = ba.Half, hb = bb.Half, d = pb - pa;
				float ox = ha.x + hb.x - Math.Abs(d.x), oy = ha.y + hb.y - Math.Abs(d.y);
				p = new Vector2((Math.Max(pa.x - ha.x, pb.x - hb.x) + Math.Min(pa.x + ha.x, pb.x + hb.x)) / 2,
					(Math.Max(pa.y - ha.y, pb.y - hb.y) + Math.Min(pa.y + ha.y, pb.y + hb.y)) / 2);
				n = ox < oy ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
				return ox > 0 && oy > 0;
			}
			return false;
		}

		// n from the box toward the circle; p on the box's surface.
		static bool BoxCircle(BoxCollider2D box, CircleCollider2D circle, out Vector2 p, out Vector2 n)
		{
			Vector2 cb = box.Center, h = box.Half, cc = circle.Center;
			p = new Vector2(Mathf.Clamp(cc.x, cb.x - h.x, cb.x + h.x), Mathf.Clamp(cc.y, cb.y - h.y, cb.y + h.y));
			Vector2 d = cc - p;
			float m = d.magnitude;
			if (m > 1e-6f)
			{
				n = d / m;
				return m < circle.R;
			}
			Vector2 e = cc - cb;
			if (h.x - Math.Abs(e.x) < h.y - Math.Abs(e.y)) { n = new Vector2(e.x < 0 ? -1 : 1, 0); p = new Vector2(cb.x + n.x * h.x, cc.y); }
			else { n = new Vector2(0, e.y < 0 ? -1 : 1); p = new Vector2(cc.x, cb.y + n.y * h.y); }
			return true;
		}
	}
}

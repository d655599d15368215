// Stand-in for the Unity engine's 2D physics: plain velocity/gravity integration and axis-aligned box colliders
// that send the trigger and collision messages and keep dynamic bodies out of static colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
		public float mass = 1;
		internal Vector2 force;

		// A force (ForceMode2D.Force) acts over the next physics step.
		public void AddForce(Vector2 force) { this.force += force; }

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		/// <summary>
		/// Every shape is an axis-aligned box here: a polygon counts as a 1 by 1 box and a circle
		/// as the square around it. Unity uses the real shapes.
		/// </summary>
		internal virtual Vector2 LocalSize { get { return new Vector2(1, 1); } }

		internal Rigidbody2D Body { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal Bounds Box
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 size = Vector3.Scale(LocalSize, s);
				return new Bounds(transform.position + Vector3.Scale(offset, s), new Vector3(Math.Abs(size.x), Math.Abs(size.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 LocalSize { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 LocalSize { get { return new Vector2(radius * 2, radius * 2); } }
	}

	public class PolygonCollider2D : Collider2D { }

	public class Collision2D
	{
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics2D
	{
		const float Gravity = 9.81f;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		// The project's layer collision matrix: pairs of layers that never touch.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			foreach (var pair in new[] { (layer1, layer2), (layer2, layer1) })
				if (ignore)
					ignored.Add(pair);
				else
					ignored.Remove(pair);
		}

		// Called by Engine.Step after FixedUpdate with the scaled fixed step.
		internal static void Simulate(float dt)
		{
			if (dt <= 0)
				return;
			foreach (Rigidbody2D b in Object.FindObjectsOfType<Rigidbody2D>())
				if (!b.isKinematic)
				{
					b.velocity = b.velocity + b.force * (dt / b.mass) - new Vector2(0, Gravity * b.gravityScale * dt);
					b.force = Vector2.zero;
					b.transform.position += (Vector3)(b.velocity * dt);
				}

			Collider2D[] all = Live();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider2D a = all[i], c = all[j];
					Rigidbody2D ra = a.Body, rc = c.Body;
					if (a.gameObject == c.gameObject || ra == rc || !a.isActiveAndEnabled || !c.isActiveAndEnabled || ignored.Contains((a.gameObject.layer, c.gameObject.layer)) || !Overlap(a.Box, c.Box))
						continue;
					bool first = !touching.Contains((a, c)) && !touching.Contains((c, a));
					now.Add((a, c));
					if (a.isTrigger || c.isTrigger)
						Send(a, c, first ? "OnTriggerEnter2D" : "OnTriggerStay2D", c, a);
					else
					{
						// Only the enter message is sent for solid contacts. Unity also sends
						// OnCollisionStay2D and OnCollisionExit2D.
						if (first)
							Send(a, c, "OnCollisionEnter2D", new Collision2D(c), new Collision2D(a));
						// Only a dynamic body against a collider with no body is pushed out. Two
						// dynamic bodies pass through each other here, while Unity separates them.
						if (rc == null && !ra.isKinematic)
							PushOut(ra, a.Box, c.Box);
						else if (ra == null && !rc.isKinematic)
							PushOut(rc, c.Box, a.Box);
					}
				}
			foreach (var (a, c) in touching)
				if (!now.Contains((a, c)) && !now.Contains((c, a)) && a != null && c != null && (a.isTrigger || c.isTrigger))
					Send(a, c, "OnTriggerExit2D", c, a);
			touching = now;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Live().Where(c => (layerMask >> c.gameObject.layer & 1) != 0 && Touches(c.Box, point, radius)).ToArray();
		}

		static Collider2D[] Live() { return Object.FindObjectsOfType<Collider2D>().Where(c => c.isActiveAndEnabled).ToArray(); }

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		static bool Touches(Bounds b, Vector2 p, float r)
		{
			float dx = Math.Max(0, Math.Abs(p.x - b.center.x) - b.extents.x), dy = Math.Max(0, Math.Abs(p.y - b.center.y) - b.extents.y);
			return dx * dx + dy * dy <= r * r;
		}

		// Moves the body out of the static box along the axis of least overlap and stops it on that axis.
		static void PushOut(Rigidbody2D body, Bounds mine, Bounds other)
		{
			float dx = Math.Min(mine.max.x - other.min.x, other.max.x - mine.min.x);
			float dy = Math.Min(mine.max.y - other.min.y, other.max.y - mine.min.y);
			Vector2 v = body.velocity;
			if (dx < dy)
			{
				body.transform.position += new Vector3(mine.center.x < other.center.x ? -dx : dx, 0, 0);
				v.x = 0;
			}
			else
			{
				body.transform.position += new Vector3(0, mine.center.y < other.center.y ? -dy : dy, 0);
				v.y = 0;
			}
			body.velocity = v;
		}

		static void Send(Collider2D a, Collider2D c, string message, object toA, object toC)
		{
			Send(a, message, toA);
			Send(c, message, toC);
		}

		static void Send(Collider2D to, string message, object arg)
		{
			if (to.gameObject.activeInHierarchy)
				to.gameObject.SendMessage(message, arg);
		}
	}
}

// Stand-in for the Unity engine (not the engine): 2D bodies, box colliders, trigger messages and area queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		// Degrees a second about z.
		public float angularVelocity;
		public float gravityScale = 1;
		public bool isKinematic;
		public float mass = 1;
		public float drag;
		Vector2 force;
		float torque;

		public void AddForce(Vector2 force) { this.force = this.force + force; }

		public void AddForceAtPosition(Vector2 force, Vector2 position)
		{
			AddForce(force);
			Vector2 arm = position - (Vector2)transform.position;
			torque += arm.x * force.y - arm.y * force.x;
		}

		// Gravity and the added forces over mass change the velocity, drag slows it, and the body
		// moves and turns by it.
		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity = velocity + (new Vector2(0, -9.81f) * gravityScale + force / mass) * dt;
				velocity = velocity * Math.Max(0, 1 - drag * dt);
				angularVelocity += (float)(torque / mass * dt * 180 / Math.PI);
				transform.position = transform.position + (Vector3)(velocity * dt);
				transform.Rotate(0, 0, angularVelocity * dt);
			}
			force = Vector2.zero;
			torque = 0;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		internal virtual Vector2 min { get { return transform.position; } }
		internal virtual Vector2 max { get { return transform.position; } }

		internal bool Overlaps(Vector2 lower, Vector2 upper)
		{
			return min.x <= upper.x && max.x >= lower.x && min.y <= upper.y && max.y >= lower.y;
		}
	}

	// A box in world units around its transform's position.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Vector2 min { get { return (Vector2)transform.position + offset - size / 2; } }
		internal override Vector2 max { get { return (Vector2)transform.position + offset + size / 2; } }
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider2D> Colliders()
		{
			return GameObject.InScene<Collider2D>().FindAll(c => c.enabled);
		}

		public static int OverlapAreaNonAlloc(Vector2 pointA, Vector2 pointB, Collider2D[] results)
		{
			Vector2 lower = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 upper = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			int count = 0;
			foreach (Collider2D c in Colliders())
				if (count < results.Length && c.Overlaps(lower, upper)) results[count++] = c;
			return count;
		}

		// Moves the bodies, then sends OnTriggerEnter2D on the first frame that two boxes overlap and
		// OnTriggerStay2D on every frame, to the scripts of both objects.
		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in GameObject.InScene<Rigidbody2D>()) body.Step(dt);
			List<Collider2D> colliders = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b.min, b.max)) continue;
					now.Add((a, b));
				}
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (!touching.Contains((a, b)))
				{
					Host.Send(a.gameObject, "OnTriggerEnter2D", b);
					Host.Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				Host.Send(a.gameObject, "OnTriggerStay2D", b);
				Host.Send(b.gameObject, "OnTriggerStay2D", a);
			}
			touching = now;
		}
	}
}

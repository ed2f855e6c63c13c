// Stand-in for the Unity engine's 2D physics (UnityEngine), plain: rigidbodies under gravity and
// forces, axis-aligned collider boxes (rotation left out), trigger enter and exit, and Linecast.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1, angularVelocity;
		Vector2 force, impulse;
		float torque;

		public float rotation
		{
			get => transform.eulerAngles.z;
			set => transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, value);
		}

		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse)
				impulse += force;
			else
				this.force += force;
		}
		public void AddTorque(float torque) => this.torque += torque;

		internal void step(float dt)
		{
			velocity += (Physics2D.gravity * gravityScale + force / mass) * dt + impulse / mass;
			angularVelocity += torque / mass * dt;
			rotation += angularVelocity * dt;
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
			force = impulse = Vector2.zero;
			torque = 0;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 size2 => Vector2.one;

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(offset), new Vector3(Mathf.Abs(size2.x * s.x), Mathf.Abs(size2.y * s.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 size2 => size;
	}

	// a unit box
	public class PolygonCollider2D : Collider2D {}

	// the 3D collider, for the signatures that name it
	public class Collider : Component {}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		public static int NameToLayer(string name) => System.Array.IndexOf(builtIn, name);
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();

		static Collider2D[] colliders() => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();

		static bool overlap(Bounds a, Bounds b) =>
			a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;

		// moves the bodies, then tells each pair with a trigger and a body that began or ceased to touch
		internal static void step(float dt)
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				body.step(dt);
			Collider2D[] all = colliders();
			List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider2D a = all[i], b = all[j];
					// Solid colliders never stop or push each other apart, and no OnCollision
					// message is sent in this stub, unlike Unity.
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
						&& (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && overlap(a.bounds, b.bounds))
						now.Add(touching.Contains((b, a)) ? (b, a) : (a, b));
				}
			List<(Collider2D, Collider2D)> before = touching;
			touching = now;
			foreach ((Collider2D a, Collider2D b) in now.Except(before))
			{
				a.gameObject.send("OnTriggerEnter2D", b, false);
				b.gameObject.send("OnTriggerEnter2D", a, false);
			}
			foreach ((Collider2D a, Collider2D b) in before.Except(now))
			{
				if (a) a.gameObject.send("OnTriggerExit2D", b, false);
				if (b) b.gameObject.send("OnTriggerExit2D", a, false);
			}
		}

		// the first collider box on the layers of the mask that the segment from start to end crosses
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			// Unity gives the hit nearest to start. This stub gives the first crossing collider in
			// scene order and sets only the collider.
			foreach (Collider2D c in colliders().Where(c => (1 << c.gameObject.layer & layerMask) != 0))
			{
				Bounds b = c.bounds;
				float t0 = 0, t1 = 1;
				if (clip(start.x, end.x - start.x, b.min.x, b.max.x, ref t0, ref t1) && clip(start.y, end.y - start.y, b.min.y, b.max.y, ref t0, ref t1))
					return new RaycastHit2D { collider = c };
			}
			return default;
		}

		static bool clip(float p, float d, float min, float max, ref float t0, ref float t1)
		{
			if (d == 0)
				return p >= min && p <= max;
			float a = (min - p) / d, b = (max - p) / d;
			t0 = System.Math.Max(t0, System.Math.Min(a, b));
			t1 = System.Math.Min(t1, System.Math.Max(a, b));
			return t0 <= t1;
		}
	}
}

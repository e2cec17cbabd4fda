// A stand-in for the Unity engine: 2D bodies, box colliders, triggers and rays, written from what src/ calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A body that the physics step moves by its velocity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
	}

	/// <summary>
	/// A collider; every collider here acts as a trigger.
	/// </summary>
	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Size => Vector2.zero;

		public Bounds bounds => new Bounds(transform.position, Size);
	}

	/// <summary>
	/// A box centred on its object.
	/// </summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Size => size;
	}

	public struct Ray2D
	{
		public Vector2 origin;
		public Vector2 direction;
	}

	/// <summary>
	/// What a ray met; collider is null on a miss.
	/// </summary>
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;
	}

	/// <summary>
	/// Rays against the colliders, and the physics step that moves bodies and sends trigger messages.
	/// </summary>
	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// The nearest collider the ray meets within the distance; a ray starting inside one meets it at 0.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D best = new RaycastHit2D();
			foreach (Collider2D collider in Host.Live<Collider2D>().Where(c => c.enabled))
			{
				Bounds box = collider.bounds;
				float near = 0, far = distance;
				if (Slab(origin.x, d.x, box.center.x, box.size.x, ref near, ref far)
					&& Slab(origin.y, d.y, box.center.y, box.size.y, ref near, ref far)
					&& (best.collider == null || near < best.distance))
				{
					best = new RaycastHit2D { collider = collider, distance = near };
				}
			}
			return best;
		}

		/// <summary>
		/// Moves the bodies, then tells the scripts on both objects when two colliders start or stop
		/// overlapping, where at least one of the objects has a Rigidbody2D.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody2D body in Host.Live<Rigidbody2D>())
			{
				body.position += body.velocity * Time.deltaTime;
			}
			List<Collider2D> colliders = Host.Live<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Overlap(a.bounds, b.bounds))
					{
						now.Add((a, b));
					}
				}
			}
			HashSet<(Collider2D, Collider2D)> before = touching;
			touching = now;
			foreach (var pair in now.Where(p => !before.Contains(p)).ToList())
			{
				Tell("OnTriggerEnter2D", pair.Item1, pair.Item2);
			}
			foreach (var pair in before.Where(p => !now.Contains(p) && p.Item1 != null && p.Item2 != null))
			{
				Tell("OnTriggerExit2D", pair.Item1, pair.Item2);
			}
		}

		private static void Tell(string message, Collider2D a, Collider2D b)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					Host.Send(script, message, other);
				}
			}
		}

		private static bool Overlap(Bounds a, Bounds b) =>
			Mathf.Abs(a.center.x - b.center.x) * 2 < a.size.x + b.size.x && Mathf.Abs(a.center.y - b.center.y) * 2 < a.size.y + b.size.y;

		private static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
		{
			float low = center - size / 2, high = center + size / 2;
			if (Mathf.Abs(direction) < 1e-6f)
			{
				return origin >= low && origin <= high;
			}
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			near = Mathf.Max(near, Mathf.Min(t1, t2));
			far = Mathf.Min(far, Mathf.Max(t1, t2));
			return near <= far;
		}
	}
}

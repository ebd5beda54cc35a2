// Stand-in for Unity's 2D physics, plain: forces, boxes, triggers, raycasts; no gravity, no collisions.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public Vector2 position => transform.position;
		public float rotation => transform.rotation.eulerAngles.z;
		/// <summary>
		/// Mass is ignored here, while Unity divides the force by it; a push of 100 adds 2 to
		/// velocity per fixed step.
		/// </summary>
		public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
	}
	public class Collider2D : Component
	{
		public Vector2 size;
		public bool isTrigger;
		internal float Min(int axis) => ((Vector2)transform.position)[axis] - size[axis] / 2;
		internal float Max(int axis) => ((Vector2)transform.position)[axis] + size[axis] / 2;
		/// <summary>
		/// Boxes are centred on the transform with no offset, rotation or scale, unlike Unity's box
		/// colliders.
		/// </summary>
		internal bool Overlaps(Collider2D o) => Min(0) < o.Max(0) && o.Min(0) < Max(0) && Min(1) < o.Max(1) && o.Min(1) < Max(1);
	}
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}
	public static class Physics2D
	{
		private static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>(), touching = new HashSet<(Collider2D, Collider2D)>();
		public static void IgnoreCollision(Collider2D a, Collider2D b)
		{
			ignored.Add((a, b));
			ignored.Add((b, a));
		}
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = default;
			direction = direction.normalized;
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>().Where(c => (1 << c.gameObject.layer & layerMask) != 0))
			{
				float near = 0f, far = distance;
				for (int i = 0; i < 2; i++)
				{
					if (direction[i] == 0f)
					{
						if (origin[i] < c.Min(i) || origin[i] > c.Max(i))
							near = far + 1f;
						continue;
					}
					float t1 = (c.Min(i) - origin[i]) / direction[i], t2 = (c.Max(i) - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					distance = near;
					hit = new RaycastHit2D { collider = c, point = origin + direction * near };
				}
			}
			return hit;
		}
		internal static void Step()
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
			Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					(Collider2D a, Collider2D b) pair = (all[i], all[j]);
					// Only pairs with a trigger get OnTriggerEnter2D, once per new overlap; there
					// are no Stay or Exit messages and no solid contacts, unlike Unity.
					if ((pair.a.isTrigger || pair.b.isTrigger) && !ignored.Contains(pair) && pair.a.Overlaps(pair.b) && now.Add(pair) && !touching.Contains(pair))
					{
						Enter(pair.a, pair.b);
						Enter(pair.b, pair.a);
					}
				}
			touching = now;
		}
		private static void Enter(Collider2D c, Collider2D other)
		{
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, "OnTriggerEnter2D", other);
		}
	}
}

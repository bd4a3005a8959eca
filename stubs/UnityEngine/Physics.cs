// Stand-in for Unity's physics: box colliders, rays, spheres, rigidbodies moved each fixed step,
// and OnCollisionEnter when a moving body starts to touch another collider. Unity cannot be had
// here; this holds only what the game and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of <see cref="size"/> around the object's position, not turned with it.</summary>
	public class Collider : Component
	{
		/// <summary>
		/// Every collider here is an unturned, unscaled box; in Unity only BoxCollider has a size,
		/// and it turns and scales with the object.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		Vector3 min => transform.position - size / 2;
		Vector3 max => transform.position + size / 2;

		internal Vector3 Closest(Vector3 p)
		{
			Vector3 lo = min, hi = max;
			return new Vector3(Math.Clamp(p.x, lo.x, hi.x), Math.Clamp(p.y, lo.y, hi.y), Math.Clamp(p.z, lo.z, hi.z));
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 gap = transform.position - other.transform.position, reach = (size + other.size) / 2;
			return MathF.Abs(gap.x) < reach.x && MathF.Abs(gap.y) < reach.y && MathF.Abs(gap.z) < reach.z;
		}

		/// <summary>The distance along a unit direction to the box; a ray from inside it hits nothing.</summary>
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 lo = min, hi = max;
			float near = 0, far = float.MaxValue;
			bool inside = true;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				inside &= origin[i] > lo[i] && origin[i] < hi[i];
				if (MathF.Abs(direction[i]) < 1e-7f)
				{
					if (origin[i] < lo[i] || origin[i] > hi[i])
						return false;
					continue;
				}
				float a = (lo[i] - origin[i]) / direction[i], b = (hi[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far && !inside;
		}
	}

	public sealed class BoxCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public sealed class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static IEnumerable<Collider> All() => Engine.Active().SelectMany(g => g.components).OfType<Collider>().ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
			Cast(origin, direction, maxDistance, null, out hitInfo);

		/// <summary>The nearest hit, leaving out the collider <paramref name="skip"/>.</summary>
		internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, Collider skip, out RaycastHit hitInfo)
		{
			hitInfo = default;
			direction = direction.normalized;
			foreach (var c in All())
				if (c != skip && c.Cast(origin, direction, out float d) && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = d, point = origin + direction * d };
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			All().Where(c => (c.Closest(position) - position).magnitude <= radius).ToArray();

		internal static void Step(float dt)
		{
			foreach (var body in Engine.Active().Select(g => g.GetComponent<Rigidbody>()).Where(b => b))
				body.Step(dt);
		}
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public RigidbodyConstraints constraints;
		List<Collider> touching;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
				force = force / mass;
			// Force and Acceleration use a fixed 0.02 s step here, where Unity uses
			// Time.fixedDeltaTime.
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * 0.02f : force;
		}

		/// <summary>Pushes away from a point <paramref name="upwardsModifier"/> below the blast, weaker with distance.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance <= explosionRadius)
				AddForce((transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized * explosionForce * (1 - distance / explosionRadius));
		}

		/// <summary>Falls and moves; it stops where its path meets a collider.</summary>
		internal void Step(float dt)
		{
			// Any frozen position axis stops all motion here; Unity freezes each axis alone.
			if ((constraints & RigidbodyConstraints.FreezePosition) != 0)
			{
				velocity = Vector3.zero;
				return;
			}
			velocity += Physics.gravity * dt;
			var own = GetComponent<Collider>();
			var move = velocity * dt;
			var now = new List<(Collider, Vector3)>();
			if (Physics.Cast(transform.position, move, move.magnitude, own, out var hit))
			{
				transform.position = hit.point;
				velocity = Vector3.zero;
				now.Add((hit.collider, hit.point));
			}
			else
				transform.position += move;
			if (own)
				foreach (var c in Physics.All())
					if (c != own && c != hit.collider && own.Overlaps(c))
						now.Add((c, c.Closest(transform.position)));
			foreach (var (c, point) in now.Where(t => touching == null || !touching.Contains(t.Item1)))
			{
				var contacts = new[] { new ContactPoint { point = point } };
				foreach (var b in gameObject.components.OfType<MonoBehaviour>().Where(b => b.live))
					Engine.Send(b, "OnCollisionEnter", new Collision { collider = c, contacts = contacts });
				foreach (var b in c.gameObject.components.OfType<MonoBehaviour>().Where(b => b.live))
					Engine.Send(b, "OnCollisionEnter", new Collision { collider = own, contacts = contacts });
			}
			touching = now.Select(t => t.Item1).ToList();
		}
	}
}

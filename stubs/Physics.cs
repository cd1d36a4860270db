// Stand-in for Unity's physics and cameras: box colliders hit by rays, Rigidbody keeping its
// values (nothing is simulated), Collision, and Camera with its screen rays (screen units are
// world units).
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	/// <summary>A box collider of the given size, centred on its object's position.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>The distance at which the ray enters the box, or -1 when it doesn't ahead of its origin.</summary>
		internal float Enter(Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			var c = transform.position;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public class Collision { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
			Raycast(new Ray(origin, direction), out hit);

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float nearest = float.PositiveInfinity;
			foreach (var collider in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()))
			{
				float distance = collider.enabled ? collider.Enter(ray) : -1;
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hit = new RaycastHit { collider = collider, point = ray.origin + ray.direction * distance };
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera")?.GetComponent<Camera>();

		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.rotation * Vector3.forward);
	}
}

// Stand-in for Unity's Physics.
namespace UnityEngine;
public static class Physics
{
	static float component(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
	{
		hit = default;
		foreach (var collider in Object.FindObjectsOfType<Collider>())
		{
			Bounds box = collider.bounds;
			// Because near starts at 0, a ray that begins inside a box hits it at distance 0,
			// unlike Unity, which ignores colliders that contain the origin.
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3 && near <= far; i++)
			{
				float origin = component(ray.origin, i), direction = component(ray.direction, i), lo = component(box.min, i), hi = component(box.max, i);
				if (direction == 0) { if (origin < lo || origin > hi) near = float.PositiveInfinity; continue; }
				float toLo = (lo - origin) / direction, toHi = (hi - origin) / direction;
				near = Math.Max(near, Math.Min(toLo, toHi));
				far = Math.Min(far, Math.Max(toLo, toHi));
			}
			if (near <= far && (hit.collider is null || near < hit.distance)) hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = collider };
		}
		return !(hit.collider is null);
	}
}

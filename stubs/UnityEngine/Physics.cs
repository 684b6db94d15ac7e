// Stand-in for Unity's Physics.
namespace UnityEngine;
public static class Physics
{
	static float g(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
	public static bool Raycast(Ray r, out RaycastHit hit, float maxDistance)
	{
		hit = default;
		foreach (var c in Object.FindObjectsOfType<Collider>())
		{
			Bounds b = c.bounds;
			float t = 0, t1 = maxDistance;
			for (int i = 0; i < 3 && t <= t1; i++)
			{
				float o = g(r.origin, i), d = g(r.direction, i), lo = g(b.min, i), hi = g(b.max, i);
				if (d == 0) { if (o < lo || o > hi) t = float.PositiveInfinity; continue; }
				float a = (lo - o) / d, e = (hi - o) / d;
				t = Math.Max(t, Math.Min(a, e));
				t1 = Math.Min(t1, Math.Max(a, e));
			}
			if (t <= t1 && (hit.collider is null || t < hit.distance)) hit = new RaycastHit { point = r.origin + r.direction * t, distance = t, collider = c };
		}
		return !(hit.collider is null);
	}
}

// Stand-in for Unity's Bounds.
namespace UnityEngine;
public struct Bounds
{
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 extents => size * 0.5f;
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;
	public bool Contains(Vector3 p)
	{
		Vector3 a = min, b = max;
		return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
	}
}

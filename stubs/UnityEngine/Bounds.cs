// Stand-in for Unity's Bounds.
namespace UnityEngine;
public struct Bounds
{
	public Vector3 center, size;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	public Vector3 extents => size * 0.5f;
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;
	public bool Contains(Vector3 point)
	{
		Vector3 low = min, high = max;
		return point.x >= low.x && point.x <= high.x && point.y >= low.y && point.y <= high.y && point.z >= low.z && point.z <= high.z;
	}
}

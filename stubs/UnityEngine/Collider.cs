// Stand-in for Unity's Collider.
namespace UnityEngine;
public class Collider : Component
{
	/// <summary>
	/// Always zero size here, unlike Unity, which gives the shape's world bounds.
	/// </summary>
	public virtual Bounds bounds => new(transform.position, Vector3.zero);
}

// Stand-in for Unity's BoxCollider.
namespace UnityEngine;
public class BoxCollider : Collider
{
	public Vector3 center, size = Vector3.one;
	public override Bounds bounds => new(transform.position + center, size);
}

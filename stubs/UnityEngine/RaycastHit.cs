// Stand-in for Unity's RaycastHit.
namespace UnityEngine;
public struct RaycastHit
{
	public Vector3 point;
	public float distance;
	public Collider collider;
	public Transform transform => collider.transform;
}

// Stand-in for Unity's Transform.
namespace UnityEngine;
public class Transform : Component
{
	internal List<Transform> children = new();
	Transform p;
	public Vector3 position { get; set; }
	public Quaternion rotation { get; set; } = Quaternion.identity;
	public Transform parent { get => p; set { p?.children.Remove(this); p = value; p?.children.Add(this); } }
	public void SetParent(Transform t) => parent = t;
}

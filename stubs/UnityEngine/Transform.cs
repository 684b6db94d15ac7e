// Stand-in for Unity's Transform.
namespace UnityEngine;
public class Transform : Component
{
	internal List<Transform> children = new();
	Transform parentTransform;
	/// <summary>
	/// Ignores the parent: moving a parent leaves its children unmoved.
	/// </summary>
	public Vector3 position { get; set; }
	public Quaternion rotation { get; set; } = Quaternion.identity;
	public Transform parent { get => parentTransform; set { parentTransform?.children.Remove(this); parentTransform = value; parentTransform?.children.Add(this); } }
	public void SetParent(Transform newParent) => parent = newParent;
}

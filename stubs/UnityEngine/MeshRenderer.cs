// Stand-in for Unity's MeshRenderer.
namespace UnityEngine;
public class MeshRenderer : Component
{
	public Material material;
}

// Stand-in for Unity's Material.
namespace UnityEngine;
public class Material : Object
{
	public Material(string name) { this.name = name; }
}

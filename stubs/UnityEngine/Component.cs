// Stand-in for Unity's Component.
namespace UnityEngine;
public class Component : Object
{
	internal bool awoken, started;
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
	{
		var found = new List<T>();
		add(gameObject, found, includeInactive);
		return found.ToArray();
	}
	static void add<T>(GameObject g, List<T> found, bool includeInactive)
	{
		if (!includeInactive && !g.activeInHierarchy) return;
		found.AddRange(g.components.OfType<T>());
		foreach (var t in g.transform.children) add(t.gameObject, found, includeInactive);
	}
}

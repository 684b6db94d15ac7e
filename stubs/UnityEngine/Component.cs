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
		var l = new List<T>();
		add(gameObject, l, includeInactive);
		return l.ToArray();
	}
	static void add<T>(GameObject g, List<T> l, bool all)
	{
		if (!all && !g.activeInHierarchy) return;
		l.AddRange(g.components.OfType<T>());
		foreach (var t in g.transform.children) add(t.gameObject, l, all);
	}
}

// Stand-in for Unity's GameObject.
namespace UnityEngine;
public class GameObject : Object
{
	internal static List<GameObject> all = new();
	internal List<Component> components = new();
	internal bool keep;
	public Transform transform { get; }
	public bool activeSelf { get; private set; } = true;
	public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
	public GameObject() : this("New Game Object") { }
	public GameObject(string name)
	{
		this.name = name;
		all.Add(this);
		components.Add(transform = new Transform { gameObject = this });
	}
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		if (activeInHierarchy) wake(c);
		return c;
	}
	static void wake(Component c)
	{
		if (!c.awoken) { c.awoken = true; EngineLoop.call(c, "Awake"); }
		if (!(c is Behaviour b) || b.enabled) EngineLoop.call(c, "OnEnable");
	}
	public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
	public void SetActive(bool v)
	{
		bool was = activeInHierarchy;
		activeSelf = v;
		// Only activation is handled: deactivating calls no OnDisable, unlike Unity.
		if (!was && activeInHierarchy) enable();
	}
	void enable()
	{
		foreach (var c in components.ToArray()) wake(c);
		foreach (var t in transform.children.ToArray()) if (t.gameObject.activeSelf) t.gameObject.enable();
	}
	internal void destroy()
	{
		if (!all.Remove(this)) return;
		foreach (var t in transform.children.ToArray()) t.gameObject.destroy();
		foreach (var c in components.ToArray()) EngineLoop.call(c, "OnDestroy");
		foreach (var c in components) c.destroyed = true;
		destroyed = true;
		transform.parent = null;
	}
}

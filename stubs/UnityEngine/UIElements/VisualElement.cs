// Stand-in for Unity's VisualElement.
namespace UnityEngine.UIElements;
public class VisualElement
{
	List<VisualElement> childList = new();
	List<string> classes = new();
	List<(Type, Action<EventBase>)> handlers = new();
	public string name;
	public Style style = new();
	public bool visible = true;
	public VisualElement parent { get; private set; }
	public bool enabledSelf { get; private set; } = true;
	public bool enabledInHierarchy => enabledSelf && (parent == null || parent.enabledInHierarchy);
	public void SetEnabled(bool v) => enabledSelf = v;
	public IEnumerable<VisualElement> Children() => childList;
	public VisualElement this[int i] => childList[i];
	public void Add(VisualElement c) { c.parent?.Remove(c); c.parent = this; childList.Add(c); }
	public void Remove(VisualElement c) { childList.Remove(c); c.parent = null; }
	public void Clear() { foreach (var c in childList) c.parent = null; childList.Clear(); }
	public void AddToClassList(string c) { if (!classes.Contains(c)) classes.Add(c); }
	public T Q<T>(string name = null) where T : VisualElement
	{
		if (this is T t && (name == null || name == this.name)) return t;
		foreach (var c in childList) if (c.Q<T>(name) is T r) return r;
		return null;
	}
	public void RegisterCallback<T>(EventCallback<T> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown) where T : EventBase => handlers.Add((typeof(T), e => callback((T)e)));
	public void SendEvent(EventBase e)
	{
		if (!enabledInHierarchy) return;
		e.target = this;
		for (var v = this; v != null; v = v.parent) foreach (var (t, h) in v.handlers.ToArray()) if (t == e.GetType()) h(e);
	}
}

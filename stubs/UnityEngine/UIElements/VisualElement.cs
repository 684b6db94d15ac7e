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
	public void SetEnabled(bool value) => enabledSelf = value;
	public IEnumerable<VisualElement> Children() => childList;
	public VisualElement this[int i] => childList[i];
	public void Add(VisualElement child) { child.parent?.Remove(child); child.parent = this; childList.Add(child); }
	public void Remove(VisualElement child) { childList.Remove(child); child.parent = null; }
	public void Clear() { foreach (var c in childList) c.parent = null; childList.Clear(); }
	public void AddToClassList(string className) { if (!classes.Contains(className)) classes.Add(className); }
	public T Q<T>(string name = null) where T : VisualElement
	{
		if (this is T self && (name == null || name == this.name)) return self;
		foreach (var child in childList) if (child.Q<T>(name) is T found) return found;
		return null;
	}
	/// <summary>
	/// useTrickleDown is ignored, so every handler runs only as the event bubbles up from the
	/// target. Unity instead runs trickle-down handlers on the way down, before the target.
	/// </summary>
	public void RegisterCallback<T>(EventCallback<T> callback, TrickleDown useTrickleDown = TrickleDown.NoTrickleDown) where T : EventBase => handlers.Add((typeof(T), e => callback((T)e)));
	public void SendEvent(EventBase e)
	{
		if (!enabledInHierarchy) return;
		e.target = this;
		for (var element = this; element != null; element = element.parent) foreach (var (eventType, handler) in element.handlers.ToArray()) if (eventType == e.GetType()) handler(e);
	}
}

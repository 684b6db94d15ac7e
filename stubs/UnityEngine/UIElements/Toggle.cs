// Stand-in for Unity's Toggle.
namespace UnityEngine.UIElements;
public class Toggle : VisualElement
{
	bool v;
	public string text;
	public bool value { get => v; set { if (v == value) return; var e = new ChangeEvent<bool> { previousValue = v, newValue = value }; v = value; SendEvent(e); } }
	public void SetValueWithoutNotify(bool x) => v = x;
}

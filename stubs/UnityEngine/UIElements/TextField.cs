// Stand-in for Unity's TextField.
namespace UnityEngine.UIElements;
public class TextField : VisualElement
{
	string v;
	public string label;
	public string value { get => v; set { if (v == value) return; var e = new ChangeEvent<string> { previousValue = v, newValue = value }; v = value; SendEvent(e); } }
	public void SetValueWithoutNotify(string x) => v = x;
}

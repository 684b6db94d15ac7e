// Stand-in for Unity's ScrollView.
namespace UnityEngine.UIElements;
public class ScrollView : VisualElement
{
	public ScrollViewMode mode;
	public ScrollerVisibility horizontalScrollerVisibility;
	public ScrollView() { }
	public ScrollView(ScrollViewMode mode) { this.mode = mode; }
}

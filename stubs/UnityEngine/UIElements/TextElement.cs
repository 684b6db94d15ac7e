// Stand-in for Unity's TextElement.
namespace UnityEngine.UIElements;
public class TextElement : VisualElement
{
	public virtual string text { get; set; }
}

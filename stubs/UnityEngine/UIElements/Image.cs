// Stand-in for Unity's Image.
namespace UnityEngine.UIElements;
public class Image : VisualElement
{
	public Sprite sprite;
}

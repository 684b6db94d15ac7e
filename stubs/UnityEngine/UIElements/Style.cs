// Stand-in for Unity's IStyle.
namespace UnityEngine.UIElements;
public class Style
{
	public DisplayStyle display;
}

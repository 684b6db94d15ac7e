// Stand-in for Unity's EventBase.
namespace UnityEngine.UIElements;
public class EventBase
{
	public VisualElement target;
}

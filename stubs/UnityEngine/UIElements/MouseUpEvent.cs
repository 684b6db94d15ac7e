// Stand-in for Unity's MouseUpEvent.
namespace UnityEngine.UIElements;
public class MouseUpEvent : EventBase { }

// Stand-in for Unity's ChangeEvent.
namespace UnityEngine.UIElements;
public class ChangeEvent<T> : EventBase
{
	public T previousValue, newValue;
}

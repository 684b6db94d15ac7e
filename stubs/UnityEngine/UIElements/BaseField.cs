// Stand-in for Unity's BaseField<T>: a field whose value change raises ChangeEvent<T>.
namespace UnityEngine.UIElements;
public class BaseField<T> : VisualElement
{
	T v;
	public T value { get => v; set { if (EqualityComparer<T>.Default.Equals(v, value)) return; var e = new ChangeEvent<T> { previousValue = v, newValue = value }; v = value; SendEvent(e); } }
	public void SetValueWithoutNotify(T x) => v = x;
}

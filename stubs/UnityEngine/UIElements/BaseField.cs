// Stand-in for Unity's BaseField<T>: a field whose value change raises ChangeEvent<T>.
namespace UnityEngine.UIElements;
public class BaseField<T> : VisualElement
{
	T fieldValue;
	public T value { get => fieldValue; set { if (EqualityComparer<T>.Default.Equals(fieldValue, value)) return; var change = new ChangeEvent<T> { previousValue = fieldValue, newValue = value }; fieldValue = value; SendEvent(change); } }
	public void SetValueWithoutNotify(T newValue) => fieldValue = newValue;
}

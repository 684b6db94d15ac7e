// Stand-in for Unity's DropdownField.
namespace UnityEngine.UIElements;
public class DropdownField : VisualElement
{
	public List<string> choices = new();
	public int index { get; set; } = -1;
	public string value
	{
		get => index >= 0 && index < choices.Count ? choices[index] : null;
		set
		{
			var previous = this.value;
			index = choices.IndexOf(value);
			if (previous != this.value) SendEvent(new ChangeEvent<string> { previousValue = previous, newValue = this.value });
		}
	}
}

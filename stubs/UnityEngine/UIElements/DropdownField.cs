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
			var p = this.value;
			index = choices.IndexOf(value);
			if (p != this.value) SendEvent(new ChangeEvent<string> { previousValue = p, newValue = this.value });
		}
	}
}

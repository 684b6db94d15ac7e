// Stand-in for Unity's TextField.
namespace UnityEngine.UIElements;
public class TextField : BaseField<string>
{
	public string label;
}

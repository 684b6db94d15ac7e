// Stand-in for Unity's Toggle.
namespace UnityEngine.UIElements;
public class Toggle : BaseField<bool>
{
	public string text;
}

/// <summary>
/// Objects that can switch a highlight on and off.
/// </summary>
public interface IGetHighlighted
{
	void HighlightOn();
	void HighlightOff();
}

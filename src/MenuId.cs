/// <summary>
/// Which menu a menu-state change reports to SessionActivity.
/// </summary>
public enum MenuId
{
	Debug,
	Escape,
	Main
}

/// <summary>
/// UI surfaces; UiSkins.Register turns each name into a skin class.
/// </summary>
public enum UiSurface
{
	DebugMenu
}

/// <summary>
/// Adds a skin class to a panel's root, e.g. skin-DebugMenu.
/// </summary>
public static class UiSkins
{
	public static void Register(UiSurface surface, UiPanel panel)
	{
		panel.content.AddToClassList("skin-" + surface);
	}
}

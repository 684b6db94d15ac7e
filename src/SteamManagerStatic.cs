/// <summary>
/// Records whether the Steam API started; callers read initialized after Init has run.
/// </summary>
public static class SteamManagerStatic
{
	public static bool initialized;

	public static void Init()
	{
		initialized = Steamworks.SteamAPI.Init();
	}
}

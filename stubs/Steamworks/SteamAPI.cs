// Stand-in for Steamworks.NET's SteamAPI.
namespace Steamworks;
public static class SteamAPI
{
	public static bool Init() => true;
	public static void RunCallbacks() { }
}

// Stand-in for Steamworks.NET's SteamFriends.
namespace Steamworks;
public static class SteamFriends
{
	public static string GetPersonaName() => Environment.UserName;
	/// <summary>
	/// Only prints; sets no Steam rich presence.
	/// </summary>
	public static bool SetRichPresence(string key, string value) { Console.WriteLine("[steam] " + key + " = " + value); return true; }
}

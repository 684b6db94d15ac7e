/*
 * Formats time with unpadded hours and two-digit minutes and seconds: 3725 seconds gives 1:02:05.
 */
using UnityEngine;

public static class Utils
{
	public static string formatSecondsAsTime(ulong seconds)
	{
		return $"{seconds / 3600}:{seconds / 60 % 60:D2}:{seconds % 60:D2}";
	}

	public static string FormatSubstrateRichPresenceStatus(float secondsUntilNextSubstrate)
	{
		// Rounds up, so 0.2 seconds shows as 0:00:01.
		return "Next substrate in " + formatSecondsAsTime((ulong)Mathf.CeilToInt(secondsUntilNextSubstrate));
	}
}

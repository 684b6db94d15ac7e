// Stand-in for Unity's Time.
namespace UnityEngine;
public static class Time
{
	public static bool inFixedTimeStep;
	public static float deltaTime = 1f / 60, fixedDeltaTime = 1f / 60;
}

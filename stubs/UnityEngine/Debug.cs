// Stand-in for Unity's Debug.
namespace UnityEngine;
public static class Debug
{
	public static void Log(object o) => Console.WriteLine(o);
	public static void LogError(object o) => Console.Error.WriteLine(o);
}

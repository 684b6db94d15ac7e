// Stand-in for Unity's Application.
using System.IO;
namespace UnityEngine;
public static class Application
{
	public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "userdata");
}

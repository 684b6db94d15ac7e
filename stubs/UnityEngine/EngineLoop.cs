// Stand-in for Unity's player loop.
using System.Reflection;
using UnityEngine.SceneManagement;
namespace UnityEngine;
public static class EngineLoop
{
	static Dictionary<(Type, string), MethodInfo> cache = new();
	internal static void call(object target, string method)
	{
		var type = target.GetType();
		if (!cache.TryGetValue((type, method), out var found))
		{
			for (var declaring = type; declaring != null && found == null; declaring = declaring.BaseType) found = declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			cache[(type, method)] = found;
		}
		found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
	static Behaviour[] live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToArray();
	static bool isRunning(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
	static void run(string method) { foreach (var b in live()) if (b.started && isRunning(b)) call(b, method); }
	public static void frame()
	{
		if (SceneManager.pending != null) SceneManager.doPendingLoad();
		foreach (var b in live()) if (!b.started && isRunning(b)) { b.started = true; call(b, "Start"); }
		Time.inFixedTimeStep = true;
		// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it zero or more
		// times to keep pace with fixedDeltaTime.
		run("FixedUpdate");
		Time.inFixedTimeStep = false;
		run("Update");
		Input.endFrame();
	}
}

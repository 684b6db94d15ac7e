// Stand-in for Unity's player loop.
using System.Reflection;
using UnityEngine.SceneManagement;
namespace UnityEngine;
public static class EngineLoop
{
	static Dictionary<(Type, string), MethodInfo> cache = new();
	internal static void call(object o, string m)
	{
		var t = o.GetType();
		if (!cache.TryGetValue((t, m), out var mi))
		{
			for (var x = t; x != null && mi == null; x = x.BaseType) mi = x.GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			cache[(t, m)] = mi;
		}
		mi?.Invoke(o, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
	static Behaviour[] live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToArray();
	static bool ok(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
	static void run(string m) { foreach (var b in live()) if (b.started && ok(b)) call(b, m); }
	public static void frame()
	{
		if (SceneManager.pending != null) SceneManager.doPendingLoad();
		foreach (var b in live()) if (!b.started && ok(b)) { b.started = true; call(b, "Start"); }
		Time.inFixedTimeStep = true;
		run("FixedUpdate");
		Time.inFixedTimeStep = false;
		run("Update");
		Input.endFrame();
	}
}

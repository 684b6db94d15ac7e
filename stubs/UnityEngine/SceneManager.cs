// Stand-in for Unity's SceneManager.
namespace UnityEngine.SceneManagement;
public static class SceneManager
{
	static Scene active;
	internal static string pending;
	public static Action<Scene, LoadSceneMode> sceneLoaded;
	public static Action<string> sceneBuilder;
	public static Scene GetActiveScene() => active;
	public static void LoadScene(string name) => pending = name;
	public static void doPendingLoad()
	{
		foreach (var g in GameObject.all.ToArray()) if (g.transform.parent is null && !g.keep) g.destroy();
		active.name = pending;
		pending = null;
		sceneBuilder?.Invoke(active.name);
		sceneLoaded?.Invoke(active, LoadSceneMode.Single);
	}
}

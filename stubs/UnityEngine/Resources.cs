// Stand-in for Unity's Resources.
using System.IO;
namespace UnityEngine;
public static class Resources
{
	/// <summary>
	/// Loads Sprites only, and without image data.
	/// </summary>
	public static T Load<T>(string path) where T : Object => typeof(T) == typeof(Sprite) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = Path.GetFileName(path) } as T : null;
}

using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Snap points kept between sessions, beside the settings rather than among the saves.</summary>
public static class SnapPointStore
{
	static List<Vector3> points = new List<Vector3>();

	static string path => Path.Join(Application.persistentDataPath, "snappoints.json");

	public static void ResetForNewGame()
	{
		points.Clear();
	}

	public static void Load()
	{
		if (File.Exists(path))
			points = JsonUtility.FromJson<List<Vector3>>(File.ReadAllText(path));
	}

	public static void Save()
	{
		File.WriteAllText(path, JsonUtility.ToJson(points));
	}
}

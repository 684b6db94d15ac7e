/*
 * Keeps snap points in a static in-memory list that is written to and read from a JSON file under
 * the persistent data path. ResetForNewGame only empties the list in memory, and nothing reaches
 * disk until Save runs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Snap points kept between sessions, beside the settings rather than among the saves.</summary>
public static class SnapPointStore
{
	[System.Serializable]
	class PointList
	{
		public List<Vector3> points = new List<Vector3>();
	}

	static PointList store = new PointList();

	static string path => Path.Join(Application.persistentDataPath, "snappoints.json");

	public static void ResetForNewGame()
	{
		store.points.Clear();
	}

	public static void Load()
	{
		// When no file exists, the current list is kept as it is.
		if (File.Exists(path))
			store = JsonUtility.FromJson<PointList>(File.ReadAllText(path));
	}

	public static void Save()
	{
		File.WriteAllText(path, JsonUtility.ToJson(store));
	}
}

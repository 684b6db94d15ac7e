/*
 * Stores per-user settings as indented JSON in settings.json under the persistent data folder.
 * load reads that file, or starts from defaults if it is missing. On the first run it gives the
 * player a random id and saves straight away.
 */
using System.IO;
using UnityEngine;

public class Settings
{
	public NetUid playerId;
	public string playerName = "";
	public string lastServerAddress = "";
	public bool debugHudPanelOpen;
	public bool vsyncEnabled;

	static string path => Path.Join(Application.persistentDataPath, "settings.json");

	public static Settings load()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		Settings settings = File.Exists(path) ? JsonUtility.FromJson<Settings>(File.ReadAllText(path)) : new Settings();
		if (settings.playerId == NetUid.Empty)
		{
			settings.playerId = NetUid.NewRandom();
			settings.save();
		}
		return settings;
	}

	public void save()
	{
		File.WriteAllText(path, JsonUtility.ToJson(this, true));
	}
}

using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the host, in a data folder of its own.</summary>
public static class Game
{
	public static string dataFolder;

	public static void start(string scene = "MainMenu")
	{
		if (PiperMain.p)
			UnityEngine.Object.Destroy(PiperMain.p.gameObject);
		SceneManager.sceneLoaded = null;
		NetworkingBackend.gns = new Valve.Sockets.GNS();
		dataFolder = Path.Combine(Path.GetTempPath(), "piper-test-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("PIPER_DATA", dataFolder);
		Program.start(scene);
	}

	public static void run(params string[] commands)
	{
		foreach (string command in commands)
			Program.run(command);
	}

	public static World world => PiperMain.p.game.world;
}

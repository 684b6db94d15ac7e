/*
 * Tests drive the game through these static helpers: start restarts it, run feeds text commands,
 * frames advances the loop, and screen reads back what is shown. start must come first, since the
 * rest read dataFolder and the running game. Each restart destroys the previous main object,
 * clears sceneLoaded handlers and makes a new networking object. Unless keepData is set, it also
 * swaps in a fresh temp data folder. All of this is static state, which is why parallel test runs
 * are turned off.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the host, in a data folder of its own unless told to keep the last one.</summary>
public static class Game
{
	/// <summary>
	/// Null until the first start. Every test shares it.
	/// </summary>
	public static string dataFolder;

	public static void start(string scene = "MainMenu", bool keepData = false)
	{
		if (PiperMain.p)
			UnityEngine.Object.Destroy(PiperMain.p.gameObject);
		// Drops handlers left from the previous run so they are not called when the new scene
		// loads.
		SceneManager.sceneLoaded = null;
		NetworkingBackend.gns = new Valve.Sockets.GNS();
		if (!keepData)
		{
			// On the first start there is no earlier folder to delete.
			if (dataFolder != null)
				Directory.Delete(dataFolder, true);
			dataFolder = Path.Combine(Path.GetTempPath(), "piper-test-" + Guid.NewGuid());
		}
		// Set before Program.start so the new run reads it. With keepData the previous folder is
		// kept, so the restarted game sees its earlier saves.
		Environment.SetEnvironmentVariable("PIPER_DATA", dataFolder);
		Program.start(scene);
	}

	public static void newGame()
	{
		start();
		run("click New Game");
	}

	public static void run(params string[] commands)
	{
		foreach (string command in commands)
			Program.run(command);
	}

	public static void frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.frame();
	}

	public static string screen()
	{
		// Runs one frame first so the text reflects the commands just run.
		EngineLoop.frame();
		return Program.screen();
	}

	public static World world => PiperMain.p.game.world;
	public static FirstPersonController player => PiperMain.p.game.playerObject;
	/// <summary>
	/// save("") gives the saves folder itself.
	/// </summary>
	public static string save(string name) => Path.Combine(dataFolder, "saves", name);
}

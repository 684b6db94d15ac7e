/*
 * Drives the debug menu end to end through the Game test helper. Each fact starts a game, opens
 * the menu with F1, clicks buttons by their shown label or sets fields by name, and advances
 * frames. It then checks world data, the rendered screen text, settings.json, the active scene or
 * captured console output. Button labels carry their current state, so a test clicks the label as
 * it reads before the click. The facts share static game state, and the last one redirects Console
 * output while it runs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;
using Xunit;

public class DebugMenuTests
{
	/// <summary>
	/// F1 toggles the menu, so the later tests press it again to close the menu before mouse input
	/// or movement has to reach the player.
	/// </summary>
	static void openMenu()
	{
		Game.newGame();
		Game.run("key F1");
	}

	[Fact]
	public void GiveAndClearInventoryShowInTheHud()
	{
		openMenu();
		// The item count appears in the screen text as "Metal: 9001".
		Game.run("click Give Items");
		Assert.Contains("Metal: 9001", Game.screen());
		// Clear Inv removes the Metal line entirely rather than showing it as zero, and the world
		// inventory count drops to 0.
		Game.run("click Clear Inv");
		Assert.DoesNotContain("Metal:", Game.screen());
		Assert.Equal(0, Game.world.data.inventory.getCount(InventoryItemPrototypeId.Metal));
	}

	[Fact]
	public void CheatsNoclipUiAndDebugHud()
	{
		openMenu();
		// Each label names the state before the click, for example "Noclip: OFF". After these four
		// clicks the screen shows "[Noclip: ON]" and the HUD's "tick " line.
		Game.run("click Toggle All Techs False", "click Toggle All Access False", "click Debug HUD: OFF", "click Noclip: OFF");
		// Toggle All Access sets the access cheat flag, and Toggle All Techs unlocks research such
		// as Fusion.
		Assert.True(Game.world.data.goalData.debugAccessCheat);
		Assert.True(Game.world.data.researchData.getUnlocked(ResearchId.Fusion));
		string screen = Game.screen();
		Assert.Contains("[Noclip: ON]", screen);
		Assert.Contains("tick ", screen);
		Assert.Contains("light: unlocked", screen);
		// Switching on the debug HUD is saved to settings.json in the test data folder at once,
		// without any explicit save.
		Assert.Contains("\"debugHudPanelOpen\": true", File.ReadAllText(Path.Combine(Game.dataFolder, "settings.json")));
		// Hiding the UI removes both the debug HUD line and the "Inputs: Water" tooltip text from
		// the screen.
		Game.run("click Toggle ui: True");
		screen = Game.screen();
		Assert.DoesNotContain("tick ", screen);
		Assert.DoesNotContain("Inputs: Water", screen);
		// F1 closes the menu first so that the look and the W key reach the player.
		Game.run("key F1", "look 0 40", "hold W", "wait 0.25", "release W");
		Assert.True(Game.player.transform.position.y > 2.5f);// flew up along the view
	}

	[Fact]
	public void FinishButtonsShowInTheLevelStats()
	{
		openMenu();
		// The debug HUD must be on here, because the level stats line it prints is what the
		// assertions read.
		Game.run("click Debug HUD: OFF", "click Finish Crafters", "click Finish Access Servers", "click Finish Substrate");
		string screen = Game.screen();
		Assert.Contains("crafters finished 2/2; access servers finished 1/1, door access 3", screen);
		Assert.Contains("research points 1000", screen);
		Assert.Equal(1, PropLogic.getAvailableSubstrates(Game.world));
	}

	[Fact]
	public void DemoSceneAndCutscenesStartNewGames()
	{
		openMenu();
		// The wait lets the next frame run, which is when a requested scene load actually takes
		// place.
		Game.run("click Demo Scene", "wait 0.05");
		Assert.Equal("AnimationTestScene", SceneManager.GetActiveScene().name);
		// The recording toggle is set by its label before flying, so that the LoadingScene load
		// starts a replay recording along with the camera pan cutscene.
		Game.run("key F1", "set Start recording on load true", "click Fly To Data Panel", "wait 0.05");
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Assert.True(PiperMain.p.game.isRecordingReplay());
		Assert.True(PiperMain.p.game.cameraPanCutscene.isPlaying);
		// Movement input still reaches the player while the cutscene plays.
		Game.run("hold W", "wait 1", "release W");
		Assert.True(Game.player.transform.position.y > 4);
		// Running 4 * 60 frames at 1/60 s each advances 4 seconds, and by then the cutscene has
		// stopped.
		Game.frames(4 * 60);
		Assert.False(PiperMain.p.game.cameraPanCutscene.isPlaying);
	}

	[Fact]
	public void PlaceButtonsPlaceWhereThePlayerLooks()
	{
		openMenu();
		// The menu is closed around each mouse press so that the click reaches the placing mode.
		// Pressing mouse 1 after Place Spark leaves no prop behind.
		Game.run("click Give Items", "click Place Aether", "key F1", "mouse 0", "key F1", "click Place Spark", "key F1", "mouse 1", "key F1",
			"set researchNodeDropdown Fusion", "click Place Research Node", "key F1", "mouse 0", "wait 0.05");
		// A levelChunk of -1 marks player-placed props, so exactly these two were placed, in this
		// order.
		Assert.Equal(new[] { PropPrototypeId.SourceSingle, PropPrototypeId.ResearchNode }, Game.world.data.props.Where(p => p.levelChunk == -1).Select(p => p.prototypeId));
		// This follows queuePlacement's 3 m ahead of the player. With the player at x 0 and height
		// 1.7, facing +z, forward times 3 adds (0, 0, 3).
		Assert.Equal(new Vector3(0, 1.7f, 3), Game.world.data.props.Last().position);
		Assert.True(Game.world.data.researchNodesBuilt.getNodeBuilt(ResearchId.Fusion));
		// Once placing is finished, the mode is back to the super tool.
		Assert.Contains("Mode: SuperTool", Game.screen());

		// This marks every research node as built, so Place Research Node has nothing left to
		// place. The mode must then stay SuperTool instead of entering a placing mode.
		Game.world.data.researchNodesBuilt.built = Enumerable.Repeat(true, (int)ResearchId.MAX_VALUE).ToArray();
		Game.run("key F1", "key F1", "click Place Research Node");
		Assert.Contains("Mode: SuperTool", Game.screen());
	}

	[Fact]
	public void SaveLoadAndVsyncToggles()
	{
		openMenu();
		// Escape opens the menu that holds the Save button, which is shown as disabled here.
		Game.run("set Save/Load Enabled false", "set VSync true", "key Escape");
		Assert.Contains("[Save] (disabled)", Game.screen());
		Game.run("click Save");
		// With saving disabled, clicking Save creates no save folder.
		Assert.False(Directory.Exists(Game.save("")));
		// Turning VSync on sets vSyncCount to 1 and also writes the setting to settings.json.
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.Contains("\"vsyncEnabled\": true", File.ReadAllText(Path.Combine(Game.dataFolder, "settings.json")));
	}

	[Fact]
	public void LevelChunkReloads()
	{
		openMenu();
		Game.run("click Give Items", "click Place Aether", "key F1", "mouse 0", "key F1");
		// The list is read once here. The later asserts see the reloads through this same
		// reference, so the reloads must change the list in place.
		List<PropData> props = Game.world.data.props;
		NetUid workshop = props.First(p => p.prototypeId == PropPrototypeId.Workshop).uid;
		// Reloading the data panels keeps the workshop's uid. The count of 10 is the 9 level props
		// that remain after the full reload below, plus the one player-placed prop.
		Game.run("click Reload Data Panels");
		Assert.Equal(workshop, props.First(p => p.prototypeId == PropPrototypeId.Workshop).uid);
		Assert.Equal(10, props.Count);
		// This reload keeps the player-placed prop but gives the level props new uids.
		Game.run("click Reload Props (Keep Player-Placed)");
		Assert.Contains(props, p => p.prototypeId == PropPrototypeId.SourceSingle);
		Assert.DoesNotContain(props, p => p.uid == workshop);
		// A full reload drops the player-placed prop as well, leaving the 9 level props.
		Game.run("click Reload Props");
		Assert.DoesNotContain(props, p => p.prototypeId == PropPrototypeId.SourceSingle);
		Assert.Equal(9, props.Count);
	}

	[Fact]
	public void InertMenuReportsClicksInsteadOfActing()
	{
		Game.newGame();
		var clicked = new List<string>();
		var root = new VisualElement();
		// The holder is inactive, so the engine loop never runs this menu on its own.
		var holder = new GameObject("inert");
		holder.SetActive(false);
		DebugMenu menu = holder.AddComponent<DebugMenu>();
		// The menu is configured with its own root and a callback. Clicks then only append the
		// button label to the list and take no action.
		menu.Configure(root, clicked.Add);
		menu.Setup();
		menu.ShowForTest();
		// Buttons are found by their element names, which differ from their labels.
		root.Q<Button>("give_items").SendEvent(new MouseUpEvent());
		root.Q<Button>("demoScene").SendEvent(new MouseUpEvent());
		// The two frames give any scene load or item grant a chance to happen. The asserts then
		// show that neither did.
		Game.frames(2);
		Assert.Equal(new[] { "Give Items", "Demo Scene" }, clicked);
		Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Game.world.data.inventory.getCount(InventoryItemPrototypeId.Metal));
	}

	[Fact]
	public void RichPresenceFollowsTheSubstrate()
	{
		var output = new StringWriter();
		// Console output is captured here, because the status lines are only checked as printed
		// text.
		System.Console.SetOut(output);
		Game.start();
		Game.run("click New Game", "key F1", "click Give Items", "click Place Research Node", "key F1", "mouse 0");
		// 300 frames at 1/60 s each advance 5 seconds.
		Game.frames(300);
		Game.run("key F1", "click Finish Substrate");
		Game.frames(300);
		// Standard output is restored before the asserts run, so a failure does not leave Console
		// writing into the capture.
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		// 17 is the length of "[steam] status = ". SkipWhile drops any status lines printed before
		// the menu is reached.
		string[] statuses = output.ToString().Split('\n').Where(l => l.StartsWith("[steam] status = ")).Select(l => l.Substring(17)).SkipWhile(l => l != "In menus").ToArray();
		Assert.Equal(new[] { "In menus", "", "Waking up", "Substrate HALTED" }, statuses.Take(4));
		// After the substrate is finished, the countdown status is reported within 0:16:30 to
		// 0:16:49.
		Assert.Matches("^Next substrate in 0:16:[34]\\d$", statuses[4]);
		Assert.Equal("Substrate ready", statuses[5]);
		Assert.Equal(6, statuses.Length);// only on change
	}
}

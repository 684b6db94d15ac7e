/*
 * Checks input handling on a fresh game: a key press is handled once, moving and looking work,
 * bind names fill text tokens, and glyphs load for binds. Also checks the research node trigger:
 * using it switches to a placer that builds the node, and its light follows cost, research and
 * built state. Results are read from the activity log, the screen text and the world data.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void KeysReachTheFixedStepOnceAndMoveAndLookWork()
	{
		Game.newGame();
		Game.run("key Escape");
		// Exactly one log line means a single Escape press was handled once, even across several
		// fixed steps.
		Assert.Single(Regex.Matches(File.ReadAllText(Path.Combine(Game.dataFolder, "activity.log")), "menu Escape open"));
		// The second Escape closes the menu so the movement keys reach the player. Holding W for
		// 0.25 s should move it to between 0.9 and 1.2 on z.
		Game.run("key Escape", "hold W", "wait 0.25", "release W", "look 45 0");
		Assert.InRange(Game.player.transform.position.z, 0.9f, 1.2f);
		// After "look 45 0" the yaw must be 90 degrees, compared to two decimal places.
		Assert.Equal(90f, Game.player.transform.rotation.eulerAngles.y, 2);
		Game.run("wait 0.1");
		Assert.Null(Game.player.lookedAt);
	}

	[Fact]
	public void BindNamesAndTokensResolve()
	{
		Game.start();
		// Resolve replaces each brace token with the name of its bind. BindName formats a single
		// bind, so Alpha3 gives "3".
		Assert.Equal("Press Left click, Shift or Space, then 3", PiperInputText.Resolve("Press {primary}, {modifier} or {jump}, then ") + PiperInputText.BindName(new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.Alpha3 }));
		// An unknown token is left as it is, while togglePipeVision resolves to M.
		Assert.Equal("{unknown} M", PiperInputText.Resolve("{unknown} {togglePipeVision}"));
	}

	[Fact]
	public void GlyphsLoadForEveryDefaultBindAndNoneForOthers()
	{
		Game.start();
		// Reflection collects every public PiperInputBind field of the input object, so every
		// default bind is checked without listing them.
		var binds = typeof(PiperInput).GetFields().Where(f => f.FieldType == typeof(PiperInputBind)).Select(f => (PiperInputBind)f.GetValue(PiperMain.p.input));
		Assert.All(binds, bind => Assert.NotNull(PiperInputGlyphs.Load(bind)));
		Assert.Equal("keyboard_w", PiperInputGlyphs.Load(PiperMain.p.input.moveForwardButton).name);
		// F5 is not a default bind, so Load must return null.
		Assert.Null(PiperInputGlyphs.Load(new PiperInputBind { type = PiperInputType.KeyboardButton, keyboardButtonCode = KeyCode.F5 }));
	}

	[Fact]
	public void TriggerSwitchesToThePlacerWhichBuildsTheNode()
	{
		Game.newGame();
		Game.run("key F1", "click Give Items", "key F1");
		string screen = Game.screen();
		Assert.Contains("Research Node\n", screen);
		Assert.Contains("Inputs: Water", screen);
		Assert.Contains("Cost: 50 Metal", screen);
		Assert.Contains("<mouse_left>\n    Left click Build Research Node", screen);
		Game.run("mouse 0");
		Assert.Contains("Mode: ResearchNodePlacer", Game.screen());
		// The second click builds the node and switches back to SuperTool.
		Game.run("mouse 0");
		screen = Game.screen();
		Assert.Contains("Mode: SuperTool", screen);
		Assert.Contains("Already built", screen);
		Assert.Contains("light: built", screen);
		// 9001 Metal from Give Items minus the cost of 50 leaves 8951.
		Assert.Contains("Metal: 8951", screen);
		Assert.True(Game.world.data.researchNodesBuilt.getNodeBuilt(ResearchId.Filtration));
	}

	[Fact]
	public void TriggerLightFollowsResearchCostAndBuiltState()
	{
		Game.newGame();
		// Without Give Items the player cannot pay, so the two clicks below must build nothing.
		Assert.Contains("light: can't afford", Game.screen());
		Game.run("mouse 0", "mouse 0");
		Assert.DoesNotContain(Game.world.data.props, p => p.prototypeId == PropPrototypeId.ResearchNode);
		Assert.False(Game.world.data.researchNodesBuilt.getNodeBuilt(ResearchId.Filtration));

		// Requiring Fusion, which is not researched, must lock the trigger.
		Object.FindObjectOfType<ResearchNodePlacementTrigger>().enablingResearch = ResearchId.Fusion;
		string screen = Game.screen();
		Assert.Contains("light: locked", screen);
		Assert.Contains("Requires research", screen);
		Game.run("key F1", "click Give Items", "click Toggle All Techs False");
		Assert.Contains("light: unlocked", Game.screen());
		Game.run("click Toggle All Techs True");
		Object.FindObjectOfType<ResearchNodePlacementTrigger>().enablingResearch = ResearchId.None;
		Assert.Contains("light: ready", Game.screen());
		// Setting the flag straight on world data, with no click, must change the light on the
		// next screen read.
		Game.world.data.researchNodesBuilt.setNodeBuilt(ResearchId.Filtration, true);
		Assert.Contains("light: built", Game.screen());
	}
}

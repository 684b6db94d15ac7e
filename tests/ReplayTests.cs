/*
 * Checks replays in two ways. First, a game is recorded into a save through the menus, played
 * back, and must end in the same world as the saved file. Second, a ReplayRecorder is driven
 * directly on a World, its bytes are read back with ReplayData, and ReplayPlayer plays them. That
 * playback must restore moves, joins, placed props and online slots, but not spectator slots. tick
 * and play are the helpers for this second path, and they apply actions in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ReplayTests
{
	[Fact]
	public void RecordedSaveReplaysToTheSameWorld()
	{
		Game.newGame();
		// With recording on, the two Save clicks write save0001 and save0002, each carrying a
		// replay.
		Game.run("key F1", "click Give Items", "set Record replay into saves true", "key F1", "hold W", "wait 0.2", "release W",
			"key F1", "click Place Aether", "key F1", "mouse 0", "key Escape", "click Save", "click Save", "key Escape");
		// save0002 is rewritten without a replay, so the replay list must show only save0001.
		File.Delete(Game.save("save0002.bin"));
		Game.run("key F1", "click Give Items", "set Record replay into saves false", "key Escape", "click Save", "key Escape");// save0002 again, without a replay
		World saved = new World();
		// The saved file, loaded from disk, is the reference the replay must match.
		saved.load(File.ReadAllBytes(Game.save("save0001.bin")), false);

		Game.run("key F1", "key F1");
		string screen = Game.screen();
		Assert.Contains("save0001.bin", screen);
		Assert.DoesNotContain("save0002.bin", screen);
		// After "set speed" the replay speed must still be 1.
		Game.run("set speed", "click Play");
		Assert.Equal(1f, PiperMain.p.replaySpeed);
		Game.frames(5);
		Assert.Equal(GameState.PlayReplay, PiperMain.p.gameState);
		// After five frames the replay is playing but has not yet reached the saved tick.
		Assert.True(Game.world.data.currentTick < saved.data.currentTick);
		// Running as many frames as the saved tick count is enough for the replay to catch up to
		// the saved state.
		Game.frames((int)saved.data.currentTick);
		Assert.Equal(saved.data.props.Select(p => (p.prototypeId, p.position)), Game.world.data.props.Select(p => (p.prototypeId, p.position)));
		Assert.Equal(saved.data.inventory.counts, Game.world.data.inventory.counts);
		Assert.True(ReplayData.bytesEqual(saved.data.players, Game.world.data.players));
	}

	static readonly List<BoxStruct<InputAction>> noActions = new List<BoxStruct<InputAction>>();

	static void tick(World world, ReplayRecorder recorder, List<BoxStruct<InputAction>> actions)
	{
		// The recorder sees each tick's actions before the world applies them, the same order play
		// uses.
		recorder.update(world, actions, PiperMain.p.game.networkManager);
		world.update(actions);
	}

	/// <summary>
	/// Builds a world from the replay's initial state and lets the caller change it before
	/// playback. Each loop step, player.update fills that tick's actions and returns false once the
	/// replay ends. eachTick sees the world before the actions apply, and the list is cleared so
	/// each tick starts empty.
	/// </summary>
	static World play(ReplayData replay, Action<World> beforePlaying, Action<ReplayPlayer, World> eachTick = null)
	{
		var world = new World();
		var player = new ReplayPlayer(replay);
		player.readInitialWorld(world);
		beforePlaying(world);
		var actions = new List<BoxStruct<InputAction>>();
		while (player.update(world, actions))
		{
			eachTick?.Invoke(player, world);
			world.update(actions);
			actions.Clear();
		}
		return world;
	}

	[Fact]
	public void LogsReplayMovesJoinsActionsAndOnlineSlotsButNotSpectators()
	{
		Game.start("PlayScene");
		NetUid local = PiperMain.p.game.playerId, other = NetUid.NewRandom();
		var world = new World();
		world.setPlayer(local, new BasicPlayerData { position = new Vector3(1, 0, 0) });
		world.data.inventory.setCount(InventoryItemPrototypeId.Aether, 100);
		// The recorder is made after the first player and the 100 Aether exist, so both belong to
		// the initial world.
		var recorder = new ReplayRecorder(world);
		world.setPlayer(local, new BasicPlayerData { position = new Vector3(2, 0, 0) });// basic half only
		tick(world, recorder, noActions);
		world.setPlayer(other, new BasicPlayerData { position = new Vector3(5, 0, 0) });// a whole new record
		// A spectator in slot 2 must not be recorded; the played world shows an empty id there.
		world.data.players.set(2, new PlayerData { id = Constants.spectatorGuid });
		var place = new InputAction { type = InputActionType.PlaceProp, prototypeId = PropPrototypeId.SourceSingle, position = new Vector3(0, 0, 3) };
		tick(world, recorder, new List<BoxStruct<InputAction>> { new BoxStruct<InputAction>(place) });
		// appendTo adds the replay to the save bytes, and tryRead parses them back.
		ReplayData.tryRead(recorder.appendTo(world.save(), world.data.currentTick), out ReplayData replay);

		var onlineSeen = new List<(bool, bool)>();
		World played = play(replay, w => {}, (p, w) => onlineSeen.Add((p.isSlotOnline(0), p.isSlotOnline(1))));
		Assert.Equal(new Vector3(2, 0, 0), played.data.players.get(0).position);
		Assert.Equal(other, played.data.players.get(1).id);
		Assert.Equal(new Vector3(5, 0, 0), played.data.players.get(1).position);
		Assert.Equal(NetUid.Empty, played.data.players.get(2).id);
		Assert.Equal(world.data.props, played.data.props);
		// 100 Aether minus the 10 the placed SourceSingle must take leaves 90.
		Assert.Equal(90, played.data.inventory.getCount(InventoryItemPrototypeId.Aether));
		// On every tick, slot 0 was online and slot 1 was not.
		Assert.All(onlineSeen, slots => Assert.Equal((true, false), slots));

		// Making slot 0 a spectator before playback must stop the recorded moves from reaching it,
		// so its position stays zero.
		World watched = play(replay, w => w.data.players.set(0, new PlayerData { id = Constants.spectatorGuid }));
		Assert.Equal(Constants.spectatorGuid, watched.data.players.get(0).id);
		Assert.Equal(Vector3.zero, watched.data.players.get(0).position);
	}
}

/*
 * Ticks the world from live input, or plays back a replay once one has been started. During
 * playback, live actions are still taken from the manager but dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleplayerNetworkManager : NetworkManager
{
	ReplayPlayer replayPlayer;
	float replaySpeed;
	float replayTicksOwed;

	public override void update(World world, InputActionManager inputActionManager)
	{
		if (replayPlayer == null)
		{
			runTick(world, inputActionManager.takeActions());
			return;
		}
		inputActionManager.takeActions();
		// replayTicksOwed carries fractions between updates: at speed 2.5 the owed count goes 2.5,
		// then 0.5+2.5=3.0, so successive updates run 2, 3, 2, 3 ticks.
		for (replayTicksOwed += replaySpeed; replayTicksOwed >= 1; replayTicksOwed--)
		{
			var actions = new List<BoxStruct<InputAction>>();
			if (!replayPlayer.update(world, actions))
			{
				Debug.Log("Replay finished at tick " + world.data.currentTick);
				replayPlayer = null;
				return;
			}
			world.update(actions);
		}
	}

	public void startPlayingReplay(ReplayData replay)
	{
		replayPlayer = new ReplayPlayer(replay);
		replayPlayer.readInitialWorld(PiperMain.p.game.world);
		replaySpeed = PiperMain.p.replaySpeed;
	}

	public override bool isPlayerOnline(NetUid id)
	{
		return id == PiperMain.p.game.playerId;
	}
}

using System.Collections.Generic;

public abstract class NetworkManager
{
	public abstract void update(World world, InputActionManager inputActionManager);
	public abstract bool isPlayerOnline(NetUid id);
	public virtual void Dispose() {}

	/// <summary>The host's tick: local player and actions (plus any others'), logged for a replay, then applied.</summary>
	protected void runTick(World world, List<BoxStruct<InputAction>> actions)
	{
		PiperGame game = PiperMain.p.game;
		world.setPlayer(game.playerId, game.playerObject.basicData);
		game.replayRecorder?.update(world, actions, this);
		world.update(actions);
	}
}

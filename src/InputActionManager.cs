using System.Collections.Generic;
using UnityEngine;

/// <summary>Queues the local player's actions of the tick for the network manager.</summary>
public class InputActionManager
{
	List<BoxStruct<InputAction>> queued = new List<BoxStruct<InputAction>>();

	/// <summary>Places a prop 3 m ahead of the player.</summary>
	public void queuePlacement(InputActionType type, PropPrototypeId prototypeId, ResearchId researchId)
	{
		Transform player = PiperMain.p.game.playerObject.transform;
		queued.Add(new BoxStruct<InputAction>(new InputAction
		{
			type = type,
			player = PiperMain.p.game.playerId,
			prototypeId = prototypeId,
			researchId = researchId,
			position = player.position + player.rotation * Vector3.forward * 3f,
		}));
	}

	public List<BoxStruct<InputAction>> takeActions()
	{
		var actions = queued;
		queued = new List<BoxStruct<InputAction>>();
		return actions;
	}
}

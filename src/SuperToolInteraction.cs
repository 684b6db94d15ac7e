using UnityEngine;

/// <summary>The default mode: the primary action interacts with what the player looks at.</summary>
public class SuperToolInteraction : InteractionMode
{
	public override void doUpdate()
	{
		GameObject target = PiperMain.p.game.playerObject.lookedAt;
		IInteractable interactable = target ? target.GetComponent<IInteractable>() : null;
		if (interactable != null && PiperMain.p.input.GetPrimaryActionDown() && interactable.IsInteractable(this))
			interactable.Interact(this);
	}
}

/// <summary>
/// Primary queues the current prop for placing ahead of the player; either primary or secondary
/// then ends placing.
/// </summary>
public class ObjectPlacerInteraction : InteractionMode
{
	public PropPrototypeId currentlyPlacing;

	public override void doUpdate()
	{
		if (PiperMain.p.input.GetPrimaryActionDown())
			PiperMain.p.game.inputActionManager.queuePlacement(InputActionType.PlaceProp, currentlyPlacing, ResearchId.None);
		else if (!PiperMain.p.input.GetSecondaryActionDown())
			return;
		finishPlacing();
	}
}

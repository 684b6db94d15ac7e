/// <summary>
/// Placement mode for research nodes: the primary action queues a research-node placement carrying
/// researchIdToPlace and then ends placing, and the secondary action only ends placing.
/// </summary>
public class ResearchNodePlacerInteraction : InteractionMode
{
	public ResearchId researchIdToPlace;

	public override void doUpdate()
	{
		if (PiperMain.p.input.GetPrimaryActionDown())
			PiperMain.p.game.inputActionManager.queuePlacement(InputActionType.PlaceResearchNode, PropPrototypeId.ResearchNode, researchIdToPlace);
		else if (!PiperMain.p.input.GetSecondaryActionDown())
			return;
		finishPlacing();
	}
}

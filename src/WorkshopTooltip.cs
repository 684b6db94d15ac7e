/*
 * Builds a prop tooltip from its prototype: the name, the item types of its input connection
 * points, the craft cost, the level when above zero, and a status line. Create sets the status
 * from built alone. Update recomputes it and shows Requires research when the prop is not built
 * and its required research is locked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UIElements;

/// <summary>A prop's name, inputs and cost, and whether it is built or waits on research.</summary>
public class WorkshopTooltip : VisualElement
{
	Label status = new Label { name = "status" };

	public static WorkshopTooltip Create(PropPrototypeId id, List<ConnectionPointPrototype> connections, bool built, int level)
	{
		PropPrototype proto = PropPrototypes.instance[id];
		var tooltip = new WorkshopTooltip { name = "workshopTooltip" };
		tooltip.Add(new Label { text = proto.name });
		var inputs = connections.Where(c => c.connectionType == ConnectionPointType.Input).Select(c => c.staticItemType.ToString());
		tooltip.Add(new Label { text = "Inputs: " + string.Join(", ", inputs) });
		tooltip.Add(new Label { text = $"Cost: {proto.craftCost} {proto.craftCostItemId}" });
		// Level 0, as for props without levels, adds no level line.
		if (level > 0)
			tooltip.Add(new Label { text = "Level " + level });
		tooltip.Add(tooltip.status);
		tooltip.status.text = built ? "Built" : "";
		return tooltip;
	}

	public void Update(PropPrototypeId id, ResearchId requiredResearch, bool built)
	{
		// ResearchId.None means no requirement, so such a prop is never shown as locked.
		bool locked = requiredResearch != ResearchId.None && !PiperMain.p.game.world.data.researchData.getUnlocked(requiredResearch);
		status.text = built ? "Built" : locked ? "Requires research" : "";
	}
}

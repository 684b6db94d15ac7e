/*
 * Tooltip element with a research's name from Constants.researchDescriptions and a status label.
 * Create fills the label once, and Update must be called again to refresh Locked or Unlocked.
 */
using UnityEngine.UIElements;

/// <summary>A research's name and whether it is unlocked.</summary>
public class TechInfoTooltip : VisualElement
{
	ResearchId researchId;
	Label status = new Label { name = "techStatus" };

	public static TechInfoTooltip Create(ResearchId id)
	{
		var tooltip = new TechInfoTooltip { name = "techTooltip", researchId = id };
		tooltip.Add(new Label { text = "Research: " + Constants.researchDescriptions[id].name });
		tooltip.Add(tooltip.status);
		tooltip.Update();
		return tooltip;
	}

	public void Update()
	{
		status.text = PiperMain.p.game.world.data.researchData.getUnlocked(researchId) ? "Unlocked" : "Locked";
	}
}

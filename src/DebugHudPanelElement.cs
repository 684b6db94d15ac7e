using UnityEngine;
using UnityEngine.UIElements;

/// <summary>The debug HUD: tick, position, what is looked at and the level stats line.</summary>
public class DebugHudPanelElement : VisualElement
{
	Label text = new Label { name = "debugHudText" };

	public DebugHudPanelElement()
	{
		name = "debugHud";
		Add(text);
	}

	public void doUpdate(World world, FirstPersonController player)
	{
		text.text = $"tick {world.data.currentTick}  pos {player.transform.position}  looking at {(player.lookedAt ? player.lookedAt.name : "nothing")}\n{LevelStatsLogger.StatsLine(world)}";
	}
}

/*
 * Builds one line of level statistics from the world's props and goal data, used for the log and
 * the debug HUD.
 */
using System.Linq;
using UnityEngine;

public static class LevelStatsLogger
{
	public static void LogStats(World world, string label)
	{
		Debug.Log("Level stats (" + label + "): " + StatsLine(world));
	}

	public static string StatsLine(World world)
	{
		var props = world.data.props;
		// Counts per prop type, ordered by the type's enum value, e.g. "Pipe 3, SlotCrafter 2".
		string byType = string.Join(", ", props.GroupBy(p => p.prototypeId).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count()));
		// Props at or above their prototype's max level over all props of that type, e.g. "1/2".
		string finished(PropPrototypeId type) => props.Count(p => p.prototypeId == type && p.level >= PropPrototypes.instance[type].maxLevel) + "/" + props.Count(p => p.prototypeId == type);
		return $"props {props.Count} ({byType}); crafters finished {finished(PropPrototypeId.SlotCrafter)}; access servers finished {finished(PropPrototypeId.AccessServer)}, door access {world.data.maxDoorAccessLevel}; pipe {CalculatePipeMetres(world)} m; research points {world.data.goalData.researchPointsProduced}";
	}

	/// <summary>One metre a pipe segment.</summary>
	public static float CalculatePipeMetres(World world)
	{
		return world.data.props.Count(p => p.prototypeId == PropPrototypeId.Pipe);
	}
}

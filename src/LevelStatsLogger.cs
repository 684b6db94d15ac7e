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
		string byType = string.Join(", ", props.GroupBy(p => p.prototypeId).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count()));
		int crafters = props.Count(p => p.prototypeId == PropPrototypeId.SlotCrafter);
		int craftersDone = props.Count(p => p.prototypeId == PropPrototypeId.SlotCrafter && p.level >= PropPrototypes.instance[PropPrototypeId.SlotCrafter].maxLevel);
		int servers = props.Count(p => p.prototypeId == PropPrototypeId.AccessServer);
		int serversDone = props.Count(p => p.prototypeId == PropPrototypeId.AccessServer && p.level >= PropPrototypes.instance[PropPrototypeId.AccessServer].maxLevel);
		return $"props {props.Count} ({byType}); crafters finished {craftersDone}/{crafters}; access servers finished {serversDone}/{servers}, door access {world.data.maxDoorAccessLevel}; pipe {CalculatePipeMetres(world)} m; research points {world.data.goalData.researchPointsProduced}";
	}

	/// <summary>One metre a pipe segment.</summary>
	public static float CalculatePipeMetres(World world)
	{
		return world.data.props.Count(p => p.prototypeId == PropPrototypeId.Pipe);
	}
}

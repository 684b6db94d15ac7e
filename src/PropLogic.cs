/*
 * Derives research and door-access values from the world's props and research points.
 */
using UnityEngine;

public static class PropLogic
{
	public const int researchPointsPerSubstrate = 1000;

	public static void recalculateMaxDoorAccessLevels(World world)
	{
		int max = 0;
		foreach (PropData prop in world.data.props)
			if (prop.prototypeId == PropPrototypeId.AccessServer)
				max = Mathf.Max(max, prop.level);
		// 0 when there are no access servers.
		world.data.maxDoorAccessLevel = max;
	}

	public static int getAvailableSubstrates(World world)
	{
		// Integer division: 2500 points give 2 substrates.
		return world.data.goalData.researchPointsProduced / researchPointsPerSubstrate;
	}

	public static int producingResearchNodes(World world)
	{
		int count = 0;
		foreach (PropData prop in world.data.props)
			if (prop.prototypeId == PropPrototypeId.ResearchNode)
				count++;
		return count;
	}

	public static bool IsSubstrateHalted(World world)
	{
		return producingResearchNodes(world) == 0;
	}

	/// <summary>Each research node makes one point a second.</summary>
	public static float GetSecondsUntilNextSubstrate(World world)
	{
		// Points still needed for the next substrate, always 1..1000: 2500 points leave 500, and
		// exactly 2000 leave 1000.
		int missing = researchPointsPerSubstrate - world.data.goalData.researchPointsProduced % researchPointsPerSubstrate;
		// Float division: 500 missing points with 2 nodes gives 250 s; with no nodes the result is
		// positive infinity.
		return (float)missing / producingResearchNodes(world);
	}
}

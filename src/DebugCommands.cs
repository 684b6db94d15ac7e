/// <summary>
/// Debug shortcuts that set every prop of one type to its prototype's max level. Each changed
/// struct is written back into the list, and the world is marked dirty. Access servers then also
/// refresh the door access level.
/// </summary>
public static class DebugCommands
{
	public static void finishSlotCrafterCycles(World world)
	{
		finishLevels(world, PropPrototypeId.SlotCrafter);
	}

	public static void finishAccessServerLevels(World world)
	{
		finishLevels(world, PropPrototypeId.AccessServer);
		PropLogic.recalculateMaxDoorAccessLevels(world);
	}

	static void finishLevels(World world, PropPrototypeId type)
	{
		for (int i = 0; i < world.data.props.Count; i++)
		{
			PropData prop = world.data.props[i];
			if (prop.prototypeId != type)
				continue;
			prop.level = PropPrototypes.instance[type].maxLevel;
			world.data.props[i] = prop;
		}
		world.data.dirty = true;
	}
}

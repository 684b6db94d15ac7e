/*
 * RunAll passes a world to every scene object found that implements this interface.
 */
using UnityEngine;

public interface IAfterWorldLoad
{
	void AfterWorldLoad(World world);

	static void RunAll(World world)
	{
		foreach (IAfterWorldLoad o in Object.FindObjectsOfType<IAfterWorldLoad>())
			o.AfterWorldLoad(world);
	}
}

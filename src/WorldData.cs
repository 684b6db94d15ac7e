/*
 * Mutable state of one world, saved and loaded by World; dirty tells SystemSync to resync props,
 * and the constructor links ResearchData back to this instance.
 */
using System.Collections.Generic;

public class WorldData
{
	public ulong currentTick;
	public PlayerDataList players;
	public GoalData goalData;
	public ResearchData researchData;
	public ResearchNodesBuilt researchNodesBuilt = new ResearchNodesBuilt();
	public Inventory inventory = new Inventory();
	public List<PropData> props = new List<PropData>();
	public int pipeMetres;
	public int maxDoorAccessLevel;
	public bool dirty = true;// props changed since the last sync

	public WorldData()
	{
		researchData = new ResearchData { data = this };
	}
}

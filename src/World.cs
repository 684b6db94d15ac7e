/*
 * Owns the world state, its binary save format and the step that advances it by one tick. save
 * writes, in this order: version, tick, players, goal data, research flags, inventory counts, seen
 * flags, prop count with the props, and pipe metres. load reads the same order into a new
 * WorldData and swaps it in only at the end. update applies input actions, which place props only
 * when the inventory can pay, then adds research output and increments the tick.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class World
{
	/// <summary>
	/// load asserts that the stored version is equal to this one, so a save with any other version
	/// throws instead of being read.
	/// </summary>
	const int saveVersion = 1;

	public WorldData data = new WorldData();
	public bool resetSyncerOnNextLoad;

	public byte[] save()
	{
		var ms = new MemoryStream();
		var w = new BinaryWriter(ms);
		w.Write(saveVersion);
		w.Write(data.currentTick);
		ReplayData.writeStruct(ms, data.players);
		ReplayData.writeStruct(ms, data.goalData);
		// Array lengths are not written, so load depends on ResearchNodesBuilt and Inventory
		// keeping the same array lengths they had at save time.
		foreach (bool b in data.researchNodesBuilt.built)
			w.Write(b);
		foreach (int count in data.inventory.counts)
			w.Write(count);
		foreach (bool b in data.inventory.seen)
			w.Write(b);
		w.Write(data.props.Count);
		foreach (PropData prop in data.props)
			ReplayData.writeStruct(ms, prop);
		w.Write(data.pipeMetres);
		return ms.ToArray();
	}

	public void load(byte[] bytes, bool migrate)
	{
		// Only the prefix whose length ReplayData.worldSaveLength returns is parsed.
		byte[] world = bytes[..ReplayData.worldSaveLength(bytes)];
		int pos = 0;
		SUtil.ReleaseAssert(ReplayData.readStruct<int>(world, ref pos) == saveVersion);
		var d = new WorldData();
		d.currentTick = ReplayData.readStruct<ulong>(world, ref pos);
		d.players = ReplayData.readStruct<PlayerDataList>(world, ref pos);
		d.goalData = ReplayData.readStruct<GoalData>(world, ref pos);
		for (int i = 0; i < d.researchNodesBuilt.built.Length; i++)
			d.researchNodesBuilt.built[i] = ReplayData.readStruct<bool>(world, ref pos);
		for (int i = 0; i < d.inventory.counts.Length; i++)
			d.inventory.counts[i] = ReplayData.readStruct<int>(world, ref pos);
		for (int i = 0; i < d.inventory.seen.Length; i++)
			d.inventory.seen[i] = ReplayData.readStruct<bool>(world, ref pos);
		int propCount = ReplayData.readStruct<int>(world, ref pos);
		for (int i = 0; i < propCount; i++)
			d.props.Add(ReplayData.readStruct<PropData>(world, ref pos));
		d.pipeMetres = ReplayData.readStruct<int>(world, ref pos);
		// Assigned last, so a read that throws leaves the previous data in place;
		// maxDoorAccessLevel is not part of the save format.
		data = d;
		PropLogic.recalculateMaxDoorAccessLevels(this);
	}

	/// <summary>Writes a player's transform into its slot, taking a free slot the first time. Spectators have none.</summary>
	public void setPlayer(NetUid id, BasicPlayerData basicData)
	{
		if (id == Constants.spectatorGuid)
			return;
		// An id already present keeps its slot; a new id takes the first slot holding
		// NetUid.Empty.
		int slot = data.players.indexOf(id);
		if (slot < 0)
			slot = data.players.indexOf(NetUid.Empty);
		data.players.set(slot, new PlayerData { id = id, basicData = basicData });
	}

	/// <summary>One tick: applies the tick's input actions, produces research points, advances the tick.</summary>
	public void update(List<BoxStruct<InputAction>> actions)
	{
		foreach (BoxStruct<InputAction> action in actions)
			apply(action.v);

		// Research output is added on ticks 0, 60, 120 and so on, before the tick counter
		// increments.
		if (data.currentTick % 60 == 0)
			data.goalData.researchPointsProduced += PropLogic.producingResearchNodes(this);

		data.currentTick++;
	}

	void apply(InputAction action)
	{
		PropPrototype proto = PropPrototypes.instance[action.prototypeId];
		int have = data.inventory.getCount(proto.craftCostItemId);
		// An action the inventory cannot pay for is dropped with a log line, and nothing is spent.
		if (have < proto.craftCost)
		{
			Debug.Log($"Cannot place {proto.name}: needs {proto.craftCost} {proto.craftCostItemId}, have {have}");
			return;
		}
		data.inventory.setCount(proto.craftCostItemId, have - proto.craftCost);
		// The uid comes from the tick and the current prop count, so the same actions on the same
		// state give the same uid; two placements in one tick differ by count.
		data.props.Add(new PropData
		{
			uid = new NetUid { a = data.currentTick, b = (ulong)data.props.Count },
			prototypeId = action.prototypeId,
			position = action.position,
			levelChunk = -1,
			researchId = action.researchId,
		});
		// Only the PlaceResearchNode action type marks its research as built.
		if (action.type == InputActionType.PlaceResearchNode)
			data.researchNodesBuilt.setNodeBuilt(action.researchId, true);
		data.dirty = true;
	}
}

/*
 * Mirrors world props into scene GameObjects, and copies designer-placed SceneProps from level
 * chunks into world data. sync only does work when data.dirty is set. It then gives each prop uid
 * an object, either new or reused, and moves that object to the prop's position. Objects whose
 * props are gone are parked in a free pool. The reload methods delete props from the world and add
 * them again from the chunk's SceneProps. Those SceneProps are still there because
 * movePropsFromSceneToSystem only disables them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Keeps a live scene object for every world prop, and turns the level chunks' scene props into world props.</summary>
public class SystemSync
{
	World world;
	/// <summary>
	/// One object per prop uid present in world data at the last sync; parked objects leave this
	/// map.
	/// </summary>
	Dictionary<NetUid, GameObject> live = new Dictionary<NetUid, GameObject>();
	/// <summary>
	/// Parked, inactive objects under freeListObject; they are popped before any new GameObject is
	/// made.
	/// </summary>
	Stack<GameObject> free = new Stack<GameObject>();

	public SystemSync(World world)
	{
		this.world = world;
	}

	public void movePropsFromSceneToSystem(World world)
	{
		foreach (LevelChunk chunk in Object.FindObjectsOfType<LevelChunk>())
			foreach (SceneProp sceneProp in addChunkProps(world, chunk, null))
				sceneProp.gameObject.SetActive(false);// kept as the chunk's definition
	}

	/// <summary>Adds the chunk's scene props (of the given types, or all) to the world.</summary>
	static List<SceneProp> addChunkProps(World world, LevelChunk chunk, PropPrototypeId[] types)
	{
		var added = new List<SceneProp>();
		foreach (SceneProp sceneProp in chunk.GetComponentsInChildren<SceneProp>(true))
		{
			if (types != null && System.Array.IndexOf(types, sceneProp.prototypeId) < 0)
				continue;
			// Each call makes fresh random uids, so sync sees a reloaded prop as one prop removed
			// and another added.
			world.data.props.Add(new PropData
			{
				uid = NetUid.NewRandom(),
				prototypeId = sceneProp.prototypeId,
				position = sceneProp.transform.position,
				levelChunk = chunk.id,
				researchId = sceneProp.researchId,
			});
			added.Add(sceneProp);
		}
		// Set even when nothing was added, so the next sync runs after any removal done by the
		// callers.
		world.data.dirty = true;
		return added;
	}

	public void sync()
	{
		if (!world.data.dirty)
			return;
		world.data.dirty = false;
		// After a load, every live object is parked before matching, so each prop gets an object
		// from scratch even when its uid is unchanged.
		if (world.resetSyncerOnNextLoad)
		{
			world.resetSyncerOnNextLoad = false;
			foreach (GameObject gameObject in live.Values)
				park(gameObject);
			live.Clear();
		}

		var present = new HashSet<NetUid>();
		foreach (PropData prop in world.data.props)
		{
			present.Add(prop.uid);
			if (!live.TryGetValue(prop.uid, out GameObject gameObject))
			{
				gameObject = free.Count > 0 ? free.Pop() : new GameObject();
				gameObject.SetActive(true);
				gameObject.transform.SetParent(PiperMain.p.game.liveListObject.transform);
				live[prop.uid] = gameObject;
			}
			gameObject.name = prop.prototypeId.ToString();
			gameObject.transform.position = prop.position;
		}
		// The keys are copied because entries are removed inside the loop.
		foreach (NetUid uid in new List<NetUid>(live.Keys))
		{
			if (present.Contains(uid))
				continue;
			park(live[uid]);
			live.Remove(uid);
		}
	}

	void park(GameObject gameObject)
	{
		gameObject.transform.SetParent(PiperMain.p.game.freeListObject.transform);
		gameObject.SetActive(false);
		free.Push(gameObject);
	}

	public static void removeDuplicateProps(World world)
	{
		var seen = new HashSet<(PropPrototypeId, Vector3)>();
		// Keeps the first prop for each pair of type and position that matches exactly by Equals,
		// and removes the later ones in list order.
		int removed = world.data.props.RemoveAll(p => !seen.Add((p.prototypeId, p.position)));
		if (removed > 0)
			Debug.Log("Removed " + removed + " duplicate props");
	}

	public void reloadLevelChunkProps(World world, LevelChunk chunk, bool keepPlayerPlaced, out int removed, out int added)
	{
		// Removes the props this chunk added. Unless keepPlayerPlaced is set, it also removes
		// player-placed props (levelChunk -1, as World.apply sets) whose position lies inside the
		// chunk bounds.
		removed = world.data.props.RemoveAll(p => p.levelChunk == chunk.id
			|| (!keepPlayerPlaced && p.levelChunk == -1 && chunk.bounds.Contains(p.position)));
		added = addChunkProps(world, chunk, null).Count;
	}

	public void reloadLevelChunkPropsOfType(World world, LevelChunk chunk, out int removed, out int added, params PropPrototypeId[] types)
	{
		// Only this chunk's props of the listed types are removed; player-placed props and other
		// types stay.
		removed = world.data.props.RemoveAll(p => p.levelChunk == chunk.id && System.Array.IndexOf(types, p.prototypeId) >= 0);
		added = addChunkProps(world, chunk, types).Count;
	}
}

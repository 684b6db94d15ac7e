using UnityEngine;

public struct PropData
{
	public NetUid uid;
	public PropPrototypeId prototypeId;
	public Vector3 position;
	public int levelChunk;// -1 when placed by a player
	public ResearchId researchId;
	public int level;
}

/*
 * One player action: its type, player, prop, research and world position.
 */
using UnityEngine;

public struct InputAction
{
	public InputActionType type;
	public NetUid player;
	public PropPrototypeId prototypeId;
	public ResearchId researchId;
	public Vector3 position;
}

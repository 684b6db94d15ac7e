/*
 * A player's id, with position and rotation read from its basic data.
 */
using UnityEngine;

public struct PlayerData
{
	public NetUid id;
	public BasicPlayerData basicData;

	public Vector3 position => basicData.position;
	public Quaternion rotation => basicData.rotation;
}

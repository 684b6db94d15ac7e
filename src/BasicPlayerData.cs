using UnityEngine;

/// <summary>The half of a player's record that changes every frame.</summary>
public struct BasicPlayerData
{
	public Vector3 position;
	public Quaternion rotation;
}

using UnityEngine;

public class Cutscene
{
	public string name;
	public string saveName;// a save that must exist, or null for a new game
	public Vector3[] cameraPath;
	public float seconds;
}

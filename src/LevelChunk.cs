/*
 * Marks a level chunk with an id and its bounds.
 */
using UnityEngine;

public class LevelChunk : MonoBehaviour
{
	public int id;
	public Bounds bounds;
}

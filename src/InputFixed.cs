using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds the key and mouse downs and scroll seen in Update until the next fixed step has read them.</summary>
public static class InputFixed
{
	static readonly KeyCode[] allKeys = Enum.GetValues<KeyCode>();
	static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
	static bool[] mouseButtonsDown = new bool[3];
	public static Vector2 mouseScrollDelta;

	/// <summary>
	/// Call in every Update: downs accumulate until update() clears them, so a press between fixed
	/// steps is kept.
	/// </summary>
	public static void accumulateUpdate()
	{
		foreach (KeyCode key in allKeys)
			if (Input.GetKeyDown(key))
				keysDown.Add(key);
		for (int i = 0; i < mouseButtonsDown.Length; i++)
			mouseButtonsDown[i] |= Input.GetMouseButtonDown(i);
		mouseScrollDelta += Input.mouseScrollDelta;
	}

	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	/// <summary>
	/// button must be 0, 1 or 2.
	/// </summary>
	public static bool GetMouseButtonDown(int button) => mouseButtonsDown[button];

	public static void update()
	{
		keysDown.Clear();
		Array.Clear(mouseButtonsDown);
		mouseScrollDelta = Vector2.zero;
	}
}

/*
 * Appends one timestamped line to activity.log for each save, load and menu change, and one
 * summary line per play segment. Tick is called with the current interaction mode and the player
 * position, and it adds up ticks per mode class and the distance moved. CloseSegment writes those
 * totals and resets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Appends what the player did to activity.log in the persistent data folder.</summary>
public class SessionActivity
{
	Dictionary<string, int> ticksPerMode = new Dictionary<string, int>();
	float metresWalked;
	Vector3? lastPosition;

	void write(string line)
	{
		File.AppendAllText(Path.Join(Application.persistentDataPath, "activity.log"), DateTime.Now.ToString("s") + " " + line + "\n");
	}

	public void WriteSave(string fileName) => write("save " + fileName);
	public void WriteLoad(string fileName) => write("load " + fileName);
	public void OnMenuState(MenuId menu, bool open) => write("menu " + menu + (open ? " open" : " closed"));

	public void Tick(InteractionMode mode, Vector3 position)
	{
		string name = mode.GetType().Name;
		ticksPerMode[name] = ticksPerMode.GetValueOrDefault(name) + 1;
		if (lastPosition.HasValue)
			metresWalked += Vector3.Distance(lastPosition.Value, position);
		lastPosition = position;
	}

	public void CloseSegment()
	{
		if (ticksPerMode.Count == 0)
			return;
		// Ticks are turned into seconds at 60 per second, so 150 ticks in one mode print as 2.5s.
		write("segment " + string.Join(", ", ticksPerMode.Select(kv => $"{kv.Key} {kv.Value / 60f:0.0}s")) + $", walked {metresWalked:0.0} m");
		ticksPerMode.Clear();
		metresWalked = 0;
		// Clearing lastPosition keeps the first Tick of the next segment from adding the jump
		// since this one.
		lastPosition = null;
	}
}

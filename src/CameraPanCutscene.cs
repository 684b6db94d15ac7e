/*
 * Plays a camera path by fixed ticks. requestStart picks a cutscene and resets the count,
 * fixedUpdate counts 60 ticks a second and stops after the cutscene's seconds, and update places
 * the player along the path for the current tick. FirstPersonController ignores input while one
 * plays.
 */
using UnityEngine;

/// <summary>Moves the player's view along a cutscene's camera path; menus and movement wait while one plays.</summary>
public class CameraPanCutscene
{
	public Cutscene[] cutscenes =
	{
		new Cutscene { name = "Pan Over Workshops", cameraPath = new[] { new Vector3(-8, 4, 0), new Vector3(0, 6, 6), new Vector3(8, 4, 12) }, seconds = 6 },
		new Cutscene { name = "Fly To Data Panel", cameraPath = new[] { new Vector3(0, 10, -5), new Vector3(0, 3, 12) }, seconds = 4 },
	};

	int playing = -1;
	int ticksPlayed;

	public bool isPlaying => playing >= 0;

	public void requestStart(int index)
	{
		playing = index;
		ticksPlayed = 0;
		Debug.Log("Cutscene started: " + cutscenes[index].name);
	}

	public void fixedUpdate()
	{
		if (!isPlaying)
			return;
		ticksPlayed++;
		if (ticksPlayed >= cutscenes[playing].seconds * 60)
		{
			Debug.Log("Cutscene finished: " + cutscenes[playing].name);
			playing = -1;
		}
	}

	public void update()
	{
		if (!isPlaying)
			return;
		Vector3[] path = cutscenes[playing].cameraPath;
		// t runs from 0 to the path's last index: a 6 s, three-point path at tick 180 gives 180 /
		// 360 × 2 = 1, the start of the second segment.
		float t = ticksPlayed / (cutscenes[playing].seconds * 60) * (path.Length - 1);
		// Clamped so that segment + 1 stays in range when t reaches the last point.
		int segment = Mathf.Min((int)t, path.Length - 2);
		FirstPersonController player = PiperMain.p.game.playerObject;
		player.setPosition(Vector3.Lerp(path[segment], path[segment + 1], t - segment), player.transform.rotation);
	}
}

// Stand-in for Unity's Input.
namespace UnityEngine;
public static class Input
{
	static HashSet<KeyCode> held = new(), down = new(), pressed = new();
	static HashSet<int> clicks = new();
	static float mouseX, mouseY;
	public static Vector2 mouseScrollDelta { get; private set; }
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	/// <summary>
	/// This reads the same clicks as GetMouseButtonDown, so it is true only in the frame of a
	/// click, unlike Unity, where it stays true while the button is held.
	/// </summary>
	public static bool GetMouseButton(int button) => clicks.Contains(button);
	public static bool GetMouseButtonDown(int button) => clicks.Contains(button);
	public static float GetAxisRaw(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
	public static void press(KeyCode key) { down.Add(key); held.Add(key); pressed.Add(key); }
	public static void hold(KeyCode key) { if (held.Add(key)) down.Add(key); pressed.Remove(key); }
	public static void release(KeyCode key) { held.Remove(key); pressed.Remove(key); }
	public static void click(int button) => clicks.Add(button);
	public static void look(float dx, float dy) { mouseX = dx; mouseY = dy; }
	public static void endFrame()
	{
		down.Clear();
		held.ExceptWith(pressed);
		pressed.Clear();
		clicks.Clear();
		mouseX = mouseY = 0;
		mouseScrollDelta = Vector2.zero;
	}
}

// Stand-in for Unity's Input.
namespace UnityEngine;
public static class Input
{
	static HashSet<KeyCode> held = new(), down = new(), pressed = new();
	static HashSet<int> clicks = new();
	static float mx, my;
	public static Vector2 mouseScrollDelta { get; private set; }
	public static bool GetKey(KeyCode k) => held.Contains(k);
	public static bool GetKeyDown(KeyCode k) => down.Contains(k);
	public static bool GetMouseButton(int b) => clicks.Contains(b);
	public static bool GetMouseButtonDown(int b) => clicks.Contains(b);
	public static float GetAxisRaw(string a) => a == "Mouse X" ? mx : a == "Mouse Y" ? my : 0;
	public static void press(KeyCode k) { down.Add(k); held.Add(k); pressed.Add(k); }
	public static void hold(KeyCode k) { if (held.Add(k)) down.Add(k); pressed.Remove(k); }
	public static void release(KeyCode k) { held.Remove(k); pressed.Remove(k); }
	public static void click(int b) => clicks.Add(b);
	public static void look(float dx, float dy) { mx = dx; my = dy; }
	public static void endFrame()
	{
		down.Clear();
		held.ExceptWith(pressed);
		pressed.Clear();
		clicks.Clear();
		mx = my = 0;
		mouseScrollDelta = Vector2.zero;
	}
}

// Stand-in for Unity's Mathf.
namespace UnityEngine;
public static class Mathf
{
	public const float PI = MathF.PI, Deg2Rad = PI / 180;
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
	public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	public static int Min(int a, int b) => a < b ? a : b;
	public static int Max(int a, int b) => a > b ? a : b;
	public static float Repeat(float t, float length) => Clamp(t - MathF.Floor(t / length) * length, 0, length);
}

// Stand-in for Unity's Mathf.
namespace UnityEngine;
public static class Mathf
{
	public const float PI = MathF.PI, Deg2Rad = PI / 180;
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
	public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
	public static int Min(int a, int b) => a < b ? a : b;
	public static int Max(int a, int b) => a > b ? a : b;
	public static float Repeat(float t, float l) => Clamp(t - MathF.Floor(t / l) * l, 0, l);
}

// Stand-in for Unity's Mathf.
namespace UnityEngine;
public static class Mathf
{
	public const float PI = MathF.PI, Deg2Rad = PI / 180;
	public static int FloorToInt(float f) => (int)MathF.Floor(f);
	public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	public static int RoundToInt(float f) => (int)MathF.Round(f);
	public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
	public static int Clamp(int v, int a, int b) => v < a ? a : v > b ? b : v;
	public static float Min(float a, float b) => a < b ? a : b;
	public static float Max(float a, float b) => a > b ? a : b;
	public static int Min(int a, int b) => a < b ? a : b;
	public static int Max(int a, int b) => a > b ? a : b;
	public static float Abs(float f) => MathF.Abs(f);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	public static float Repeat(float t, float l) => Clamp(t - MathF.Floor(t / l) * l, 0, l);
	public static float Sin(float f) => MathF.Sin(f);
	public static float Cos(float f) => MathF.Cos(f);
}

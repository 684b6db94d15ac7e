// Stand-in for Unity's Vector2.
using System.Globalization;
namespace UnityEngine;
public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => default;
	public float magnitude => MathF.Sqrt(x * x + y * y);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
	public static Vector2 ClampMagnitude(Vector2 v, float maxLength) => v.magnitude > maxLength ? v * (maxLength / v.magnitude) : v;
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
}

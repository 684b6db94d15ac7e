// Stand-in for Unity's Vector3.
using System.Globalization;
namespace UnityEngine;
public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => default;
	public static Vector3 one => new(1, 1, 1);
	public static Vector3 forward => new(0, 0, 1);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator *(float f, Vector3 a) => a * f;
	public static Vector3 operator /(Vector3 a, float f) => new(a.x / f, a.y / f, a.z / f);
	/// <summary>
	/// Exact comparison, unlike Unity, whose == also treats vectors within about 1e-5 of each other
	/// as equal.
	/// </summary>
	public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && this == v;
	public override int GetHashCode() => HashCode.Combine(x, y, z);
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

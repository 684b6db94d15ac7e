// Stand-in for Unity's Quaternion.
namespace UnityEngine;
public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new(0, 0, 0, 1);
	static Quaternion axis(float degrees, int i)
	{
		float s = MathF.Sin(degrees * Mathf.Deg2Rad / 2), c = MathF.Cos(degrees * Mathf.Deg2Rad / 2);
		return new(i == 0 ? s : 0, i == 1 ? s : 0, i == 2 ? s : 0, c);
	}
	public static Quaternion Euler(float x, float y, float z) => axis(y, 1) * axis(x, 0) * axis(z, 2);
	static float toDegrees(float radians) => Mathf.Repeat(radians / Mathf.Deg2Rad, 360);
	public Vector3 eulerAngles => new(toDegrees(MathF.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1))), toDegrees(MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))), toDegrees(MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
	public static Quaternion operator *(Quaternion a, Quaternion b) => new(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		var u = new Vector3(q.x, q.y, q.z);
		var t = cross(u, v) * 2;
		return v + t * q.w + cross(u, t);
	}
	static Vector3 cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

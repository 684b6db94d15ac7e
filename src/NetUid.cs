/*
 * A 128-bit id made of two 64-bit halves, compared and hashed by value.
 */
using System;

[Serializable]
public struct NetUid
{
	public ulong a;
	public ulong b;

	public static readonly NetUid Empty = new NetUid();

	public static NetUid NewRandom()
	{
		// Half a is drawn from 1 up to long.MaxValue - 1, so a new id never equals Empty.
		return new NetUid { a = (ulong)Random.Shared.NextInt64(1, long.MaxValue), b = (ulong)Random.Shared.NextInt64() };
	}

	public static bool operator ==(NetUid x, NetUid y) => x.a == y.a && x.b == y.b;
	public static bool operator !=(NetUid x, NetUid y) => !(x == y);
	public override bool Equals(object o) => o is NetUid n && n == this;
	public override int GetHashCode() => HashCode.Combine(a, b);
	/// <summary>
	/// Prints 32 hex digits, with a first.
	/// </summary>
	public override string ToString() => a.ToString("x16") + b.ToString("x16");
}

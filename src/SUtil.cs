/*
 * Throws a plain Exception whenever the condition is false, with no build-configuration switch
 * around it.
 */
using System;

public static class SUtil
{
	public static void ReleaseAssert(bool condition)
	{
		if (!condition)
			throw new Exception("ReleaseAssert failed");
	}
}

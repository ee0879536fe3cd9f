/*
 * Tests whether two doubles have magnitudes within 0.0001 of each other, so 2.0 and -2.00005 count
 * as equal.
 */
using NXOpen;
using NXOpen.BlockStyler;
using System;

public static class DoubleExtensions3
{
	public static bool IsNearlyEqual(this double a, double b)
	{
		return (Math.Abs(DoubleExtensions3.AbsoluteValue(a) - Math.Abs(b)) < 0.0001) ? true : false;
	}

	internal static double AbsoluteValue(double a)
	{
		return Math.Abs(a);
	}
}

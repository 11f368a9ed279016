/*
 * Eases along circle arcs built from Math.Sqrt(1 - t * t): in and out scale t to 0..1, and in-out
 * scales it to 0..2.
 */
using System;

/// <summary>
/// Follows a quarter circle.
/// </summary>
public class Circ : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		t /= d;
		// For t past d, 1 - t * t is negative and Math.Sqrt gives NaN, so t must stay within 0..d.
		return -c * (Math.Sqrt(1 - t * t) - 1) + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		t = t / d - 1;
		return c * Math.Sqrt(1 - t * t) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		t /= d / 2;
		if (t < 1)
		{
			return -c / 2 * (Math.Sqrt(1 - t * t) - 1) + b;
		}
		t -= 2;
		return c / 2 * (Math.Sqrt(1 - t * t) + 1) + b;
	}
}

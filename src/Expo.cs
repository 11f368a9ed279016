/*
 * Eases along powers of two of scaled time, and returns the exact ends where the formulas only
 * come close.
 */
using System;

/// <summary>
/// Powers of two: doubles every tenth of the duration.
/// </summary>
public class Expo : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		// Without the t == 0 check the result would be c / 1024 + b rather than b.
		return t == 0 ? b : c * Math.Pow(2, 10 * (t / d - 1)) + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		return t == d ? b + c : c * (-Math.Pow(2, -10 * t / d) + 1) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		if (t == 0)
		{
			return b;
		}
		if (t == d)
		{
			return b + c;
		}
		t /= d / 2;
		if (t < 1)
		{
			return c / 2 * Math.Pow(2, 10 * (t - 1)) + b;
		}
		return c / 2 * (-Math.Pow(2, -10 * (t - 1)) + 2) + b;
	}
}

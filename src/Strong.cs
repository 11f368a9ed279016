using System;

/// <summary>
/// The strong ease: the fifth power of time, written through Math.Pow.
/// </summary>
public class Strong : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		return c * Math.Pow(t / d, 5) + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		return c * (1 - Math.Pow(1 - t / d, 5)) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		t /= d / 2;
		if (t < 1)
		{
			return c / 2 * Math.Pow(t, 5) + b;
		}
		return c / 2 * (2 - Math.Pow(2 - t, 5)) + b;
	}
}

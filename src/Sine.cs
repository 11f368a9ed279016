using System;

/// <summary>
/// A quarter (or half, for in-out) of a cosine wave.
/// </summary>
public class Sine : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		return -c * Math.Cos(t / d * (Math.PI / 2)) + c + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		return c * Math.Sin(t / d * (Math.PI / 2)) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		return -c / 2 * (Math.Cos(Math.PI * t / d) - 1) + b;
	}
}

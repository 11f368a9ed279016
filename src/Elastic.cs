using System;

/// <summary>
/// A decaying sine wave with period p, like a spring.
/// </summary>
public class Elastic : AbstractEase
{
	/// <summary>
	/// The mirror image of EaseOut.
	/// </summary>
	public override double EaseIn(double t, double b, double c, double d)
	{
		return c - EaseOut(d - t, 0, c, d) + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		if (t == 0)
		{
			return b;
		}
		t /= d;
		if (t == 1)
		{
			return b + c;
		}
		double p = d * 0.3;
		return c * Math.Pow(2, -10 * t) * Math.Sin((t * d - p / 4) * (2 * Math.PI) / p) + c + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		if (t == 0)
		{
			return b;
		}
		t /= d / 2;
		if (t == 2)
		{
			return b + c;
		}
		double p = d * 0.3 * 1.5;
		t -= 1;
		if (t < 0)
		{
			return -0.5 * (c * Math.Pow(2, 10 * t) * Math.Sin((t * d - p / 4) * (2 * Math.PI) / p)) + b;
		}
		return c * Math.Pow(2, -10 * t) * Math.Sin((t * d - p / 4) * (2 * Math.PI) / p) * 0.5 + c + b;
	}
}

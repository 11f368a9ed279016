/// <summary>
/// Bounces against the end value, each bounce lower than the one before.
/// </summary>
public class Bounce : AbstractEase
{
	public override double EaseOut(double t, double b, double c, double d)
	{
		t /= d;
		// Four parabola pieces are chosen by scaled t; the last ends at t = 1 with 0.015625 +
		// 0.984375, so t = d returns c + b.
		if (t < 1 / 2.75)
		{
			return c * (7.5625 * t * t) + b;
		}
		if (t < 2 / 2.75)
		{
			t -= 1.5 / 2.75;
			return c * (7.5625 * t * t + 0.75) + b;
		}
		if (t < 2.5 / 2.75)
		{
			t -= 2.25 / 2.75;
			return c * (7.5625 * t * t + 0.9375) + b;
		}
		t -= 2.625 / 2.75;
		return c * (7.5625 * t * t + 0.984375) + b;
	}

	public override double EaseIn(double t, double b, double c, double d)
	{
		// Runs EaseOut backwards in time and flips it: at t = 0, EaseOut(d) is c, so the result is
		// b.
		return c - EaseOut(d - t, 0, c, d) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		if (t < d / 2)
		{
			return EaseIn(t * 2, 0, c, d) * 0.5 + b;
		}
		return EaseOut(t * 2 - d, 0, c, d) * 0.5 + c * 0.5 + b;
	}
}

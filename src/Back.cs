/// <summary>
/// Overshoots by the factor s before settling.
/// </summary>
public class Back : AbstractEase
{
	private const double s = 1.70158;

	public override double EaseIn(double t, double b, double c, double d)
	{
		t /= d;
		// With t scaled to 0..1, (s + 1) * t - s is negative while t < s / (s + 1), so the value
		// first dips below b; at t = 1 it gives c + b.
		return c * t * t * ((s + 1) * t - s) + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		t = t / d - 1;
		return c * (t * t * ((s + 1) * t + s) + 1) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		double s2 = s * 1.525;
		t /= d / 2;
		if (t < 1)
		{
			return c / 2 * (t * t * ((s2 + 1) * t - s2)) + b;
		}
		t -= 2;
		return c / 2 * (t * t * ((s2 + 1) * t + s2) + 2) + b;
	}
}

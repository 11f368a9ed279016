/// <summary>
/// The second power of time.
/// </summary>
public class Quad : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		t /= d;
		return c * t * t + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		t /= d;
		// At half time t = 0.5 gives -c * 0.5 * -1.5, that is 0.75 of c.
		return -c * t * (t - 2) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		t /= d / 2;
		if (t < 1)
		{
			return c / 2 * t * t + b;
		}
		// At t = 1 this gives c/2 + b, where the first half ends.
		t -= 1;
		return -c / 2 * (t * (t - 2) - 1) + b;
	}
}

/// <summary>
/// The fifth power of time.
/// </summary>
public class Quint : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		t /= d;
		return c * t * t * t * t * t + b;
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		t = t / d - 1;
		// t runs -1..0; at half time, 0.5 to the fifth is 0.03125, so the value is 0.96875 of c.
		return c * (t * t * t * t * t + 1) + b;
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		t /= d / 2;
		if (t < 1)
		{
			return c / 2 * t * t * t * t * t + b;
		}
		// The second half's t runs -1..0, ending at c + b.
		t -= 2;
		return c / 2 * (t * t * t * t * t + 2) + b;
	}
}

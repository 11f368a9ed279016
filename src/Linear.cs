/// <summary>
/// No easing: every type is the straight line.
/// </summary>
public class Linear : AbstractEase
{
	public override double EaseIn(double t, double b, double c, double d)
	{
		return EaseNone(t, b, c, d);
	}

	public override double EaseOut(double t, double b, double c, double d)
	{
		return EaseNone(t, b, c, d);
	}

	public override double EaseInOut(double t, double b, double c, double d)
	{
		return EaseNone(t, b, c, d);
	}
}

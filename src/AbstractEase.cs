/// <summary>
/// Easing equations of the EaseDelegate shape: t time so far, b start, c change, d duration.
/// </summary>
public abstract class AbstractEase
{
	public abstract double EaseIn(double t, double b, double c, double d);

	public abstract double EaseOut(double t, double b, double c, double d);

	public abstract double EaseInOut(double t, double b, double c, double d);

	/// <summary>
	/// The straight line from b to b + c.
	/// </summary>
	public double EaseNone(double t, double b, double c, double d)
	{
		return c * t / d + b;
	}
}

/// <summary>
/// Delegate signatures: a parameterless callback and a four-argument easing function.
/// </summary>
public delegate void VoidCallback();

public delegate double EaseDelegate(double t, double b, double c, double d);

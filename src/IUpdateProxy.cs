/// <summary>
/// Contract for objects that expose a single parameterless Update call.
/// </summary>
public interface IUpdateProxy
{
	void Update();
}

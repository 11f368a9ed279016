/// <summary>
/// Keeps one shared player, made on the first read of Instance.
/// </summary>
public class FxPlayer : BaseAudioPlayer
{
	private static FxPlayer _instance;

	public FxPlayer() : base("FxPlayer")
	{
	}

	public static FxPlayer Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new FxPlayer();
			}
			return _instance;
		}
	}
}

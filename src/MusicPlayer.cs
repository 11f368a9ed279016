/// <summary>
/// Keeps one shared player, made on the first read of Instance; PlayLoop passes a key to Play with
/// true.
/// </summary>
public class MusicPlayer : BaseAudioPlayer
{
	private static MusicPlayer _instance;

	public MusicPlayer() : base("MusicPlayer")
	{
	}

	public static MusicPlayer Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MusicPlayer();
			}
			return _instance;
		}
	}

	public void PlayLoop(string key)
	{
		Play(key, true);
	}
}

using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// The server's clip list. Next hands the clips out in order, wrapping round; the load convoy
/// downloads them one after another.
/// </summary>
public class VideoController
{
	#region Variables
	private static VideoController _instance;
	private List<Video> _videos = new List<Video>();
	private int _next;
	private int _loading;
	private bool _convoy;
	#endregion

	public static VideoController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new VideoController();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Null leaves the list empty.
	/// </summary>
	public void Init(JSONNode videos)
	{
		_videos = new List<Video>();
		if (videos == null)
		{
			return;
		}

		for (int i = 0; i < videos.Count; i++)
		{
			_videos.Add(new Video(videos[i]));
		}
	}

	public void Reset()
	{
		_next = 0;
	}

	public Video Next
	{
		get
		{
			Video video = _videos[_next % _videos.Count];
			_next++;
			return video;
		}
	}

	/// <summary>
	/// Each download's callback starts the next one.
	/// </summary>
	public void StartLoadConvo()
	{
		_convoy = true;
		_loading = 0;
		LoadNext();
	}

	public void StopLoadConvo()
	{
		_convoy = false;
		AppController.Instance.Downloads.Cancel();
	}

	private void LoadNext()
	{
		if (!_convoy || _loading >= _videos.Count)
		{
			return;
		}

		Video video = _videos[_loading];
		_loading++;
		AppController.Instance.Downloads.Download(video.Url, LoadNext);
	}
}

/// <summary>
/// One download of the QueueStreamer.
/// </summary>
public class StreamRequest
{
	public delegate void OnStreamCallback(StreamRequest request, string error);

	#region Variables
	private string _url;
	private bool _stopped;
	#endregion

	public StreamRequest(string url)
	{
		_url = url;
	}

	public string Url
	{
		get { return _url; }
	}

	public bool Stopped
	{
		get { return _stopped; }
	}

	/// <summary>
	/// Abandons the download: its file is not written and nothing is called back.
	/// </summary>
	public void Stop()
	{
		_stopped = true;
	}
}

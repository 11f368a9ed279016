using System.IO;
using UnityEngine;

/// <summary>
/// Downloads files one at a time into local paths, on a queue of its own.
/// </summary>
public class QueueStreamer
{
	#region Variables
	private static QueueStreamer _instance;
	private QueueLoader _loader;
	#endregion

	private QueueStreamer()
	{
		_loader = new GameObject("QueueStreamer").AddComponent<QueueLoader>();
	}

	public static QueueStreamer Instance
	{
		get
		{
			if (_instance == null || _instance._loader == null)
			{
				_instance = new QueueStreamer();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A failed download calls back with no request; a stopped one does not call back.
	/// </summary>
	public StreamRequest CreateRequest(string url, string localPath, StreamRequest.OnStreamCallback callback)
	{
		StreamRequest stream = new StreamRequest(url);
		_loader.CreateRequest(url, FileType.BYTE, false, (request, error) =>
		{
			if (stream.Stopped)
			{
				return;
			}

			if (!string.IsNullOrEmpty(error))
			{
				Debug.Log("Download error: " + url + " " + error);
				callback(null, error);
				return;
			}

			File.WriteAllBytes(localPath, request.Bytes);
			callback(stream, error);
		});
		return stream;
	}
}

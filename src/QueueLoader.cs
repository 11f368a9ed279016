using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads requests one after another, in the order asked, with the engine's WWW.
/// </summary>
public class QueueLoader : MonoBehaviour
{
	#region Variables
	private static QueueLoader _instance;
	private List<LoadRequest> _queue = new List<LoadRequest>();
	private bool _loading;
	#endregion

	public static QueueLoader Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("QueueLoader").AddComponent<QueueLoader>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// An urgent request goes to the front of the queue.
	/// </summary>
	public LoadRequest CreateRequest(string url, FileType type, bool urgent, LoadRequest.OnLoadCallback callback)
	{
		LoadRequest request = new LoadRequest(url, type, callback);
		_queue.Insert(urgent ? 0 : _queue.Count, request);

		if (!_loading)
		{
			StartCoroutine(Load());
		}
		return request;
	}

	private IEnumerator Load()
	{
		_loading = true;
		while (_queue.Count > 0)
		{
			LoadRequest request = _queue[0];
			_queue.RemoveAt(0);

			WWW www = new WWW(request.Url);
			yield return www;

			request.Complete(www);
		}
		_loading = false;
	}
}

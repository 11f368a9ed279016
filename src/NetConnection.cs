using UnityEngine;

/// <summary>
/// Pings the server: the connection holds when the reply is the expected text. A failed ping
/// shows the connection error, whose button pings again.
/// </summary>
public class NetConnection : MonoBehaviour
{
	#region Variables
	private bool _hasConnection;
	private string _url;
	private string _expected;
	private VoidCallback _onConnected;
	#endregion

	public void Init(string url, string expected, VoidCallback onConnected)
	{
		_url = url;
		_expected = expected;
		_onConnected = onConnected;
		QueueLoader.Instance.CreateRequest(url, FileType.TEXT, false, OnPing);
	}

	private void OnPing(LoadRequest request, string error)
	{
		_hasConnection = string.IsNullOrEmpty(error) && request.Text.Trim() == _expected;

		if (_hasConnection)
		{
			_onConnected();
		}
		else
		{
			AppController.Instance.DispatchConnectionError(Retry);
		}
	}

	private void Retry()
	{
		Init(_url, _expected, _onConnected);
	}

	public bool HasConnection
	{
		get { return _hasConnection; }
	}
}

using UnityEngine;

/// <summary>
/// One request of the QueueLoader: what was asked, and what was loaded, by its FileType.
/// </summary>
public class LoadRequest
{
	public delegate void OnLoadCallback(LoadRequest request, string error);

	#region Variables
	private string _url;
	private FileType _type;
	private OnLoadCallback _callback;
	private string _text;
	private Texture2D _texture;
	private byte[] _bytes;
	#endregion

	public LoadRequest(string url, FileType type, OnLoadCallback callback)
	{
		_url = url;
		_type = type;
		_callback = callback;
	}

	/// <summary>
	/// Keeps the result and calls back with the error text, empty when none.
	/// </summary>
	public void Complete(WWW www)
	{
		string error = www.error;
		if (string.IsNullOrEmpty(error))
		{
			if (_type == FileType.TEXTURE)
			{
				_texture = www.texture;
			}
			else if (_type == FileType.BYTE)
			{
				_bytes = www.bytes;
			}
			else
			{
				_text = www.text;
			}
		}
		_callback(this, error ?? string.Empty);
	}

	public string Url
	{
		get { return _url; }
	}

	public string Text
	{
		get { return _text; }
	}

	public Texture2D Texture
	{
		get { return _texture; }
	}

	public byte[] Bytes
	{
		get { return _bytes; }
	}
}

/*
 * Tracks which mp4 files sit in the persistent data folder and downloads missing ones from the
 * server's videos path. Files are keyed by bare file name, so url arguments are names relative to
 * that folder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class DownloadManager
{
	private List<string> _downloaded;

	public DownloadManager ()
	{
		_downloaded = new List<string> ();

		string[] files = Directory.GetFiles (Application.persistentDataPath, "*.mp4", SearchOption.TopDirectoryOnly);

		foreach (string file in files) {
			_downloaded.Add (Path.GetFileName (file));
		}
	}

	public bool Downloaded(string url){
		return _downloaded.Contains (url);
	}

	private VoidCallback _downloadCallback;

	private StreamRequest _downloading;

	/// <summary>
	/// Stores only one callback and one request, so a second call made before the first download
	/// finishes replaces them. The screen is kept awake until OnDownload runs.
	/// </summary>
	public void Download(string url, VoidCallback downloadCallback){

		if (_downloaded.Contains (url)) {
			downloadCallback ();
			return;
		}

		_downloadCallback = downloadCallback;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		_downloading = QueueStreamer.Instance.CreateRequest (AppController.Instance.BaseUrl + "videos/" + url, Application.persistentDataPath + "/" + url, OnDownload);

	}

	public void Cancel()
	{
		if (_downloading == null)
			return;

		_downloading.Stop ();
		_downloading = null;
	}

	private void OnDownload(StreamRequest request, string error){

		Screen.sleepTimeout = SleepTimeout.SystemSetting;

		if (request == null) {
			return;
		}

		// Removes the prefix to recover the name that was passed to Download. For example, BaseUrl
		// + "videos/a.mp4" becomes "a.mp4".
		string url = request.Url.Replace (AppController.Instance.BaseUrl + "videos/", string.Empty);

		_downloaded.Add (url);
		_downloading = null;

		_downloadCallback ();
			
	}
}

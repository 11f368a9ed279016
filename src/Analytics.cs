/*
 * Sends named analytics events through the Facebook SDK only while the app reports a connection,
 * tagging each event with the stored Facebook user id.
 */
using UnityEngine;
using System.Collections.Generic;

using Facebook.Unity;

public class Analytics
{
	public const string GAME_START = "gameStart";
	public const string GAME_END = "gameEnd";
	public const string FB_SHARE = "fbShare";
	public const string EXTRA = "extra";
	public const string SKIP = "skip";
	public const string LEADERBOARD = "leaderboard";
	private static Analytics _instance = null;

	public Analytics ()
	{
	}

	/// <summary>
	/// The id is read again on every call, so events logged after login carry it. A missing id is
	/// sent as the literal text "null". Exceptions inside the try are only logged.
	/// </summary>
	public void  Dispatch(string action)
	{
		if(AppController.Instance.Connection.HasConnection)
		{
			try
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();

				if(string.IsNullOrEmpty(AppController.Instance.FacebookId)){
					dict.Add("fbuid", "null");
				}else{
					dict.Add("fbuid", AppController.Instance.FacebookId);
				}

				FB.LogAppEvent (action, null, dict);
			}catch(System.Exception error){
				Debug.Log(error.Message);
			}
		}
	}

	public static Analytics Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new Analytics();
			}

			return _instance;
		}
	}
}

/*
 * Handles the end of a game. It logs an analytics event and saves the score to the server under
 * the session id. On success it opens the game-end popup with the server's score and the banner
 * passed in. Any failure shows the connection error popup, and its retry returns to the splash
 * state.
 */
using UnityEngine;
using System.Collections;

using SimpleJSON;
using GoogleMobileAds.Api;

public class GameEndState : AbstractState {
	private BannerView _adMobBanner;

	public GameEndState():base(AppController.GAME_END)
	{
	}

	/// <summary>
	/// data[0] must be text that parses as an int. data[1] becomes null if it is not a BannerView.
	/// </summary>
	public override IEnumerator Init (params object[] data)
	{
		Analytics.Instance.Dispatch (Analytics.GAME_END);

		_adMobBanner = data [1] as BannerView;

		SaveScore (int.Parse (data[0].ToString ()));

		return base.Init (data);
	}

	private void SaveScore(int score){
		string url = "method=save&score=" + score + "&sid=" + AppController.Instance.SessionId;

		QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + "api4.php?" + url, FileType.TEXT, false, OnJSONLoaded);
	}

	private void OnJSONLoaded(LoadRequest request, string error){

		if (!string.IsNullOrEmpty (error)) {
			AppController.Instance.DispatchConnectionError (ToSplash);
			return;
		}

		if (string.IsNullOrEmpty (request.Text)) {
			AppController.Instance.DispatchConnectionError (ToSplash);
			return;
		}

		JSONNode json = JSON.Parse (request.Text);

		Debug.Log (request.Text);

		// Any value other than "0" in the error field is treated like a network failure.
		if (json ["error"].Value != "0") {
			AppController.Instance.DispatchConnectionError (ToSplash);
			return;
		}

		LayoutSystem.Instance.SwitchLayout<GameEndPopup> ("popup", LayoutSystem.SwitchType.SAME_TIME, false, new object[] { json ["response"] ["score"].Value, _adMobBanner });
	}

	private void ToSplash(){
		AppController.Instance.SetState (AppController.SPLASH);
	}
}

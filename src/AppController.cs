/*
 * Acts as the app's root state machine and shared service hub. On start it caps the frame rate,
 * publishes itself as Instance, registers the six states, and sets up layouts, the Facebook
 * helper, the network connection and the download manager. It also restores user fields saved in
 * PlayerPrefs. Other classes reach these services and user values through the static Instance,
 * which stays null until OnStart runs. Setters for the user fields write through to PlayerPrefs so
 * the values survive restarts, while the token is kept in memory only.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AppController : StateMachine
{
	public const string INIT = "Default";
	public const string SPLASH = "Splash";
	public const string GAME = "Game";
	public const string GAME_END = "GameEnd";
	public const string SCORE_BOARD = "ScoreBoard";
	public const string SYNC = "Sync";

	private static AppController _instance = null;
	private InterstitialAd _interstitial = null;

	public string SessionId;
	public string BaseUrl;

	private string _userId;
	private string _facebookId;
	private string _facebookName;
	private string _accessToken;
	private string _updateDate;
	private NetConnection _connection;
	private FacebookHelper _facebook;
	private DownloadManager _downloads;

	public AppController()
	{

	}

	protected override void OnStart()
	{
		base.OnStart ();

		Application.targetFrameRate = 30;

		// Assigned before the states and components below are created, so they can reach this
		// controller through Instance.
		_instance = this;

		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
			.HandleNotificationOpened(HandleNotificationOpened)
			.EndInit();

		// A new ten-character random id is made on each launch and sent with every score save in
		// GameEndState.
		SessionId = StringUtil.RandomString (10, string.Empty);

		RegisterState (new InitState ());
		RegisterState (new SyncState ());
		RegisterState (new SplashState ());
		RegisterState (new GameState ());
		RegisterState (new GameEndState ());
		RegisterState (new ScoreBoardState ());

		LayoutSystem.Instance.Init (new string[]{"general", "splash", "popup" });
		gameObject.AddComponent<TransitionManager> ();

		_facebook = gameObject.AddComponent<FacebookHelper> ();

		if (PlayerPrefs.HasKey ("fbuid")) {
			_facebookId = PlayerPrefs.GetString ("fbuid");
			_facebookName = PlayerPrefs.GetString ("fbName");
		}

		if (PlayerPrefs.HasKey ("userId")) {
			_userId = PlayerPrefs.GetString ("userId");
		}

		if (PlayerPrefs.HasKey ("updateDate")) {
			_updateDate = PlayerPrefs.GetString ("updateDate");
		}

		RollBackDefault();

		// The connection is created near the end of startup, so Connection returns null before
		// this line. Analytics.Dispatch reads it.
		_connection = gameObject.AddComponent<NetConnection> ();
		_downloads = new DownloadManager ();
	}

	private static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
	}

	public InterstitialAd Interstitial{ get { return _interstitial; } }

	public NetConnection Connection { get { return _connection; } }
	public FacebookHelper Facebook { get { return _facebook; } }
	public DownloadManager Downloads { get { return _downloads; } }

	/// <summary>
	/// Opens an ErrorPopup on the popup layer. Its data array holds the message text, the button
	/// label and the optional callback.
	/// </summary>
	public void DispatchConnectionError(VoidCallback callback = null){
		LayoutSystem.Instance.SwitchLayout<ErrorPopup>("popup", LayoutSystem.SwitchType.SAME_TIME, false, new object[]{"İNTERNET BAĞLANTINIZI KONTROL EDİP TEKRAR DENEYİN", "YENİDEN DENE", callback});
	}

	public static AppController Instance
	{
		get{
			return _instance;
		}
	}

	public string UserId{
		get{ return _userId; }
		set{ _userId = value; PlayerPrefs.SetString ("userId", value); }
	}

	public string FacebookId{
		get{ return _facebookId; }
		set{ _facebookId = value; PlayerPrefs.SetString ("fbuid", value);  }
	}

	public string FacebookName{
		get{ return _facebookName; }
		set{ _facebookName = value; PlayerPrefs.SetString ("fbName", value); }
	}

	/// <summary>
	/// Unlike the other user fields, the access token is not written to PlayerPrefs and is lost on
	/// restart.
	/// </summary>
	public string Token{
		get{ return _accessToken; }
		set{ _accessToken = value; }
	}

	public string UpdateDate{
		get{ return _updateDate; }
		set{ _updateDate = value; PlayerPrefs.SetString ("updateDate", value); }
	}
}

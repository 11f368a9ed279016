/*
 * Game-end popup. On Init it plays the end sound, counts the score text up, shows an optional ad
 * banner, schedules a random burst of fireworks and requests the top score from the server. The
 * start button pulses once the popup has opened and restarts the game. The leaderboard button
 * moves to the score board state carrying the score and the banner. Closing hides the banner, and
 * the close button returns to the splash state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEndPopup : BigPopup
{
	private ImageButton _startButton;
	private Text _scoreText;
	private Text _listText;
	private Text _topScoreText;
	private TextCounter _scoreCounter;
	private int _score;
	private GoogleMobileAds.Api.BannerView _adMobBanner;

	public GameEndPopup() : base("TEBRİKLER!")
	{
		var decoration = UIFactory.GetImage(_background.rectTransform, true, "GameEndDecoration");
		decoration.rectTransform.localPosition = new Vector3(0, 195);

		_scoreText = UIFactory.GetText(_background.rectTransform, new Vector2(800, 200), 180, ColorUtil.HexToColor("ffb80a"));
		_scoreText.rectTransform.localPosition = new Vector3(0, 490);
		_scoreText.text = "0";

		_topScoreText = UIFactory.GetText(_background.rectTransform, new Vector2(500, 110), 75, Color.white);
		_topScoreText.rectTransform.localPosition = new Vector3(0, -2);

		_startButton = new ImageButton(_background.rectTransform, "StartButton");
		_startButton.RectTransform.localPosition = new Vector3(0, -392);
		_startButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnStartButton);

		var leaderboardButton = new ImageButton(_background.rectTransform, "ScoreBoardButtonBig");
		leaderboardButton.RectTransform.localPosition = new Vector3(0, 270);
		leaderboardButton.RegisterCallback(AbstractClickable.InteractionType.CLICK, OnScoreBoardButton);

		// Counter bound to _scoreText starting at 0; Init feeds it the final score.
		_scoreCounter = new TextCounter(_scoreText, 0, string.Empty, string.Empty);
	}

	public override void Init(params object[] layoutData)
	{
		base.Init(layoutData);
		FxPlayer.Instance.Play("end");
		_score = int.Parse(layoutData[0].ToString());

		// The banner is an optional second argument; it is shown here and hidden again in Close.
		if (layoutData.Length == 2 && layoutData[1] != null)
		{
			_adMobBanner = layoutData[1] as GoogleMobileAds.Api.BannerView;
			_adMobBanner.Show();
		}

		_scoreCounter.Append(_score);

		// Integer Random.Range excludes its maximum, so 3 to 5 fireworks fire, each 0.1 to 0.7 s
		// after the previous one; for example, delays of 0, 0.4 and 0.6 s.
		var fireworkCount = Random.Range(3, 6);
		var delay = 0f;

		for (var i = 0; i < fireworkCount; i++)
		{
			Delayed.Call(delay, DispatchFirework);
			delay += Random.Range(0.1f, 0.7f);
		}

		// A load error, an empty body or an error field other than "0" each leave the top score
		// text unchanged.
		QueueLoader.Instance.CreateRequest(AppController.Instance.BaseUrl + "api4.php?method=topscore&sid=" + AppController.Instance.SessionId, FileType.TEXT, false, (r, e) =>
		{
			if (!string.IsNullOrEmpty(e))
			{
				return;
			}

			if (string.IsNullOrEmpty(r.Text))
			{
				return;
			}

			var response = SimpleJSON.JSON.Parse(r.Text);
			if (response["error"].Value != "0")
			{
				return;
			}

			_topScoreText.text = StringUtil.FormatNumber(response["response"]["max"].AsInt, 0);
		});
	}

	public override void Close(bool instant = false, bool reverse = false, VoidCallback closeCallback = null)
	{
		if (_adMobBanner != null)
		{
			_adMobBanner.Hide();
		}

		base.Close(instant, reverse, closeCallback);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		AnimationExpand();
	}

	private void DispatchFirework()
	{
		// Subtracting 540 and 960 centres the picked ranges on zero, so x falls in -390..389 and y
		// in -810..809 in the background's local space.
		var x = Random.Range(150, 930) - 540;
		var y = Random.Range(150, 1770) - 960;
		var firework = new Firework(_background.rectTransform);
		firework.RectTransform.localPosition = new Vector3(x, y);
		firework.RectTransform.localScale = Vector3.one * Random.Range(0.7f, 1.5f);
	}

	private void AnimationExpand()
	{
		TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one * 1.15f, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () =>
		{
			AnimationShrink();
		});
	}

	private void AnimationShrink()
	{
        TransitionManager.Instance.Animate(_startButton.RectTransform, "localScale", Vector3.one, 0.5f, TransitionManager.Ease.LINEAR, TransitionManager.TransitionType.NONE, () =>
		{
			AnimationExpand();
		});
	}

	private void OnStartButton()
	{
		FxPlayer.Instance.Play("start");
		LayoutSystem.Instance.CloseCurrent("popup");
		AppController.Instance.SetState(AppController.GAME);
	}

	private void OnScoreBoardButton()
	{
		FxPlayer.Instance.Play("interaction");
		// The score and the banner reference are passed on to the score board state along with the
		// "score" argument.
		AppController.Instance.SetState(AppController.SCORE_BOARD, "score", _score, _adMobBanner);
	}

	protected override void OnCloseButton()
	{
        base.OnCloseButton();
		AppController.Instance.SetState(AppController.SPLASH);
    }
}

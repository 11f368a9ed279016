/*
 * Runs one round of a video quiz. Each video is shown once it is downloaded, the player answers
 * positive or negative, right answers score with a growing combo, and wrong ones cost a ball. When
 * balls fall below zero, an AdColony reward video may be offered once for an extra ball; otherwise
 * an AdMob interstitial plays if loaded before moving to the game-end state with the score and
 * banner. Ad callbacks are wired once in the constructor, while Init resets the round, requests
 * fresh ads and shows the first question.
 */
using System.Collections;
using AdColony;
using GoogleMobileAds.Api;
using UnityEngine;

public class GameState : AbstractState
{
	/// <summary>
	/// This is the score for a right answer before the combo multiplier, and it also caps the
	/// combo.
	/// </summary>
	private const int _basePoint = 10;
		
    private int _score;
    /// <summary>
    /// The round ends once this falls below zero. Starting from 2, the third wrong answer takes it
    /// to -1.
    /// </summary>
    private int _balls = 2;
	private bool _lastPoint;
	private int _combo = 1;
    /// <summary>
    /// Set once the extra-ball offer has been handled this round, so the offer comes at most once
    /// per round.
    /// </summary>
    private bool _hasBallVideo;
    /// <summary>
    /// Set when AdColony grants the reward, and checked when that ad closes to decide whether the
    /// game ends.
    /// </summary>
    private bool _rewardedBallVideo;
    private bool _requestedBallVideo;

    private GameLayout _layout;

    private Video _question;

    private bool _answer;

    private GoogleMobileAds.Api.InterstitialAd _admobInterstitial;
    private AdColony.InterstitialAd _adColonyRewardVideo;

    private BannerView _adMobBannerView;

    public GameState() : base(AppController.GAME)
    {
        // Closing the AdMob rewarded video unlocks the buttons and loads another one, so a later
        // skip is possible.
        RewardBasedVideoAd.Instance.OnAdClosed += delegate(object sender, System.EventArgs eventArgs)
        {
            _layout.ButtonLock(false);
            RequestAdMobRewardBasedVideo();
        };

        // An AdMob reward skips to the next question without scoring or costing a ball.
        RewardBasedVideoAd.Instance.OnAdRewarded += delegate(object sender, Reward eventArgs)
        {
            _layout.HideSkipButton();
            Next();
        };

        RewardBasedVideoAd.Instance.OnAdLoaded += delegate(object sender, System.EventArgs eventArgs)
        {
            Debug.Log("AdMob Video Loaded");
        };

        Ads.Configure("YOUR_ADCOLONY_APP_ID",null, new string[]{"YOUR_ADCOLONY_ZONE_ID"});

        Ads.OnRequestInterstitial += delegate(AdColony.InterstitialAd ad)
        {
            Debug.Log("AdColony Video Loaded");
            _adColonyRewardVideo = ad;
        };

        // A granted AdColony reward adds a ball, taking -1 back to 0, so the round continues with
        // the next question.
        Ads.OnRewardGranted +=
            delegate(string zoneId, bool success, string name, int amount)
            {
                Analytics.Instance.Dispatch(Analytics.EXTRA);
                _rewardedBallVideo = true;
                _balls++;
                Next();
            };

        // If the ad closes without a reward, the round ends here instead of in OnEndVideo.
        Ads.OnClosed += delegate(AdColony.InterstitialAd ad)
        {
            _requestedBallVideo = false;
            
            if (!_rewardedBallVideo)
            {
                AppController.Instance.SetState(AppController.GAME_END, _score, _adMobBannerView);
            }            
        };

        RequestAdMobBanner();
    }

    public override IEnumerator Init(params object[] data)
    {
        if (!MusicPlayer.Instance.IsPlaying)
        {
            MusicPlayer.Instance.PlayLoop("background");
            MusicPlayer.Instance.FadeTo(0.3f, 10);
        }

        // On replay an open GameLayout is reset in place; otherwise a new one is opened under the
        // general key.
        if (LayoutSystem.Instance.GetLayout("general") is GameLayout)
        {
            LayoutSystem.Instance.GetLayout<GameLayout>("general").Reset();
        }
        else
        {
            LayoutSystem.Instance.SwitchLayout<GameLayout>("general", LayoutSystem.SwitchType.JUST_OPEN_NEW);
        }

        _layout = LayoutSystem.Instance.GetLayout<GameLayout>("general");

        if (LayoutSystem.Instance.GetLayout("splash") != null)
        {
            LayoutSystem.Instance.SwitchLayout<SplashLayout>("splash", LayoutSystem.SwitchType.JUST_CLOSE_OLD);
        }

        RequestAdColonyRewardBasedVideo();
        RequestAdMobInterstitial();
        RequestAdMobRewardBasedVideo();

        // The round state is reset on every Init, while the ad callbacks from the constructor stay
        // in place.
        _score = 0;
        _balls = 2;
        _combo = 1;
	    _lastPoint = false;
        _hasBallVideo = false;
        _rewardedBallVideo = false;

        _layout.AddEventListener("onPositive", OnPositive);
        _layout.AddEventListener("onNegative", OnNegative);
        _layout.AddEventListener("onSkip", OnSkip);
        _layout.AddEventListener("onEndVideo",OnEndVideo);

        Analytics.Instance.Dispatch(Analytics.GAME_START);

        VideoController.Instance.Reset();
        VideoController.Instance.StartLoadConvo();

        Next();

        return base.Init(data);
    }

    public void PlayRewardVideo()
    {
        Ads.ShowAd(_adColonyRewardVideo);
    }

    private void Next()
    {
        _question = VideoController.Instance.Next;

        Coroutiner.StartCoroutine(WaitForVideo());        
    }

    IEnumerator WaitForVideo()
    {
        // Polls every half second by starting a fresh coroutine until the video's download
        // finishes, then shows it once.
        if (!_question.Ready)
        {
            yield return new WaitForSeconds(0.5f);
            Coroutiner.StartCoroutine(WaitForVideo());
            yield break;
        }

        ShowContent();
    }

    private void ShowContent()
    {
        // The skip button is only offered when an AdMob rewarded video is ready.
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            _layout.ShowSkipButton();
        }       

        _layout.ShowContent(_question.Url, _question.Length);
    }

    private void OnEndVideo(UnityEvent e)
    {
        // The first time balls drop below zero, the extra-ball popup opens if an AdColony ad is
        // ready. Without one, the flag is already set, so the recursive call falls into the
        // game-over branch.
        if (!_hasBallVideo && _balls < 0)
        {
            _hasBallVideo = true;
            if (_adColonyRewardVideo != null)
            {                
                LayoutSystem.Instance.SwitchLayout<BallEndPopup>("popup", LayoutSystem.SwitchType.SAME_TIME, false, _score);
            }
            else
            {
                OnEndVideo(null);
            }
            
        }
        else if (_balls < 0 && _hasBallVideo)
        {
            _layout.HideContent();

            if (_admobInterstitial.IsLoaded())
            {
                _admobInterstitial.Show();
                // On close, the handler destroys the interstitial and then moves to the game-end
                // state.
                _admobInterstitial.OnAdClosed += delegate(object sender, System.EventArgs eventArgs)
                {
                    _admobInterstitial.Destroy();
                    AppController.Instance.SetState(AppController.GAME_END, _score, _adMobBannerView);
                    VideoController.Instance.StopLoadConvo();
                };
            }
            else
            {
                AppController.Instance.SetState(AppController.GAME_END, _score, _adMobBannerView);
                VideoController.Instance.StopLoadConvo();                
            }
        }
        else
        {
            // While the ball count stays at zero or above, play continues with the next question.
            Next();
        }
    }

    private void OnPositive(UnityEvent e)
    {
        _answer = true;
        _layout.ShowResult(_question.Result, true);

        // A positive answer is correct when the video's Result is true; OnNegative mirrors this.
        if (_question.Result)
        {
            GivePoint();
        }
        else
        {
            DispatchFail();
        }
    }

    private void OnNegative(UnityEvent e)
    {
        _answer = false;
        _layout.ShowResult(_question.Result, false);

        if (!_question.Result)
        {
            GivePoint();            
        }
        else
        {
            DispatchFail();            
        }
    }

    private void GivePoint()
    {
        SetCombo();

        // With base 10, the first right answer scores 10, a second in a row 20 and a third 30, up
        // to 100 per answer at combo 10.
        int points = _basePoint * _combo;

        _score += points;

        _layout.Success(_answer, points, _combo);

        FxPlayer.Instance.Play("right");        
    }

    private void DispatchFail()
    {
        _balls--;

        SetCombo(false);

        _layout.Fail(_answer);

        FxPlayer.Instance.Play("wrong");        
    }        

    /// <summary>
    /// A hit after a hit raises the combo, capped at _basePoint. The first hit of a streak only
    /// marks the streak and keeps the combo at 1, and a miss resets both.
    /// </summary>
    private void SetCombo(bool haspoint = true)
    {
        if (haspoint)
        {
            if (_lastPoint)
            {
                _combo++;
                _combo = Mathf.Min(_combo,_basePoint);
            }
            else
            {
                _lastPoint = true;
            }
        }
        else
        {
            _lastPoint = false;
            _combo = 1;
        }
    }

    private void OnSkip(UnityEvent e)
    {
        // The question advances in the OnAdRewarded handler, not here, so closing the ad early
        // leaves the current question in place.
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            RewardBasedVideoAd.Instance.Show();
            Analytics.Instance.Dispatch(Analytics.SKIP);
        }
    }

    private void RequestAdMobInterstitial()
    {
        string id = "YOUR_ADMOB_INTERSTITIAL_ID";

        _admobInterstitial = new GoogleMobileAds.Api.InterstitialAd(id);

        var request = new AdRequest.Builder().Build();

        _admobInterstitial.LoadAd(request);
    }

    private void RequestAdMobRewardBasedVideo()
    {
        string id = "YOUR_ADMOB_REWARDED_VIDEO_ID";

        var request = new AdRequest.Builder().Build();

        RewardBasedVideoAd.Instance.LoadAd(request, id);

        _requestedBallVideo = true;
    }

    private void RequestAdColonyRewardBasedVideo()
    {
        Ads.RequestInterstitialAd("YOUR_ADCOLONY_ZONE_ID", null);
    }

    private void RequestAdMobBanner()
    {
        string id = "YOUR_ADMOB_BANNER_ID";

        // The banner is created hidden at the bottom, once per GameState, and is passed along to
        // the game-end state.
        _adMobBannerView = new BannerView(id,AdSize.Banner,AdPosition.Bottom);

        var request = new AdRequest.Builder().Build();

        _adMobBannerView.LoadAd(request);

        _adMobBannerView.Hide();

        _adMobBannerView.OnAdLoaded += delegate(object sender, System.EventArgs eventArgs)
        {
            Debug.Log("AdMob Banner Loaded");
        };
    }
}

/*
 * Opens the score board popup, taking the screen it came from as the first argument. Unless that
 * screen is splash, the second and third arguments carry the score and the ad banner.
 */
using System.Collections;
using GoogleMobileAds.Api;
using SimpleJSON;
using UnityEngine;

public class ScoreBoardState : AbstractState
{
    private JSONNode _scores;
    private JSONNode _friends;

    private string _from;
    private int _score;    
    private BannerView _bannerView;

    private int _top;

    public ScoreBoardState() : base(AppController.SCORE_BOARD)
    {
        AllowReinit = true;
    }

    public override IEnumerator Init(params object[] data)
    {
        Analytics.Instance.Dispatch(Analytics.LEADERBOARD);

        _from = data[0].ToString();
        
        // When coming from splash, the score and banner keep their values from any earlier entry,
        // or 0 and null on the first one.
        if (_from != "splash")
        {
            _score = int.Parse(data[1].ToString());
            _bannerView = data[2] as BannerView;
        }

        LayoutSystem.Instance.SwitchLayout<ScoreBoardPopup>("popup",LayoutSystem.SwitchType.SAME_TIME,false, _from, _score, _bannerView);

        return base.Init(data);
    }
}

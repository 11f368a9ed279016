// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): every load succeeds on a later frame and
// every shown ad closes on a later frame. Nothing is drawn; each Show writes one log line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    /// <summary>
    /// Reward has no Type or Amount here, while the plug-in's Reward carries the type and amount
    /// set for the ad unit.
    /// </summary>
    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        private string _adUnitId;
        private bool _loaded;
        private bool _destroyed;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            _adUnitId = adUnitId;
        }

        /// <summary>
        /// The request is ignored here and there is no OnAdFailedToLoad event, while the plug-in's
        /// load can fail and raise that event.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Engine.Later(delegate
            {
                if (!_destroyed)
                {
                    _loaded = true;
                    if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
                }
            });
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        public void Show()
        {
            Debug.Log("AdMob interstitial " + _adUnitId + (_loaded ? " shown" : " not loaded"));
            if (!_loaded)
            {
                return;
            }
            _loaded = false;
            Engine.Later(delegate
            {
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }

        public void Destroy()
        {
            _destroyed = true;
            _loaded = false;
        }
    }

    public class BannerView
    {
        private string _adUnitId;
        private bool _shown;

        public event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// size and position are ignored here; in the plug-in they set the banner's size and where
        /// it sits on screen.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            _adUnitId = adUnitId;
        }

        /// <summary>
        /// Whether the banner is on screen (Show sets it, Hide clears it).
        /// </summary>
        public bool IsShown
        {
            get { return _shown; }
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(delegate
            {
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            Debug.Log("AdMob banner " + _adUnitId + " shown");
            _shown = true;
        }

        public void Hide()
        {
            _shown = false;
        }
    }

    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd _instance = new RewardBasedVideoAd();
        private string _adUnitId;
        private bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return _instance; }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            _adUnitId = adUnitId;
            Engine.Later(delegate
            {
                _loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        /// <summary>
        /// The video is watched to its end: OnAdRewarded, then OnAdClosed, on a later frame.
        /// </summary>
        public void Show()
        {
            Debug.Log("AdMob rewarded video " + _adUnitId + (_loaded ? " shown" : " not loaded"));
            if (!_loaded)
            {
                return;
            }
            _loaded = false;
            Engine.Later(delegate
            {
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}

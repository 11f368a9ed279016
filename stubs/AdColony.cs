// Stand-in for the AdColony plug-in (namespace AdColony, beside src/AdColony/AdColonyEnums.cs): a
// requested ad arrives on a later frame; a shown ad grants its reward (unless AdColonyStandIn says
// otherwise) and closes on a later frame.
using System;
using UnityEngine;

namespace AdColony
{
    public class AppOptions
    {
    }

    public class AdOptions
    {
    }

    public class InterstitialAd
    {
        private string _zoneId;

        internal InterstitialAd(string zoneId)
        {
            _zoneId = zoneId;
        }

        public string ZoneId
        {
            get { return _zoneId; }
        }
    }

    /// <summary>
    /// Settings of the stand-in (not in the plug-in), for the tests.
    /// </summary>
    public static class AdColonyStandIn
    {
        // True makes the next shown ads close without granting their reward.
        public static bool CloseWithoutReward;
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static event Action<InterstitialAd> OnClosed;

        public static void Configure(string appId, AppOptions options, params string[] zoneIds)
        {
            // No ad is served from the ids: every zone's request is answered.
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Engine.Later(delegate
            {
                if (OnRequestInterstitial != null) OnRequestInterstitial(new InterstitialAd(zoneId));
            });
        }

        /// <summary>
        /// The ad is watched to its end: OnRewardGranted (success, one "reward"), then OnClosed;
        /// with AdColonyStandIn.CloseWithoutReward, OnClosed alone.
        /// </summary>
        public static void ShowAd(InterstitialAd ad)
        {
            Debug.Log("AdColony ad " + (ad == null ? "missing" : ad.ZoneId + " shown"));
            if (ad == null)
            {
                return;
            }
            Engine.Later(delegate
            {
                if (OnRewardGranted != null && !AdColonyStandIn.CloseWithoutReward) OnRewardGranted(ad.ZoneId, true, "reward", 1);
                if (OnClosed != null) OnClosed(ad);
            });
        }
    }
}

// Stand-in for the AdColony plug-in (namespace AdColony, beside src/AdColony/AdColonyEnums.cs): a
// requested ad arrives on a later frame; a shown ad grants its reward and closes on a later frame.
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

    public static class Ads
    {
        private static string _appId;
        private static string[] _zoneIds;

        public static event Action<InterstitialAd> OnRequestInterstitial;
        public static event Action<string, bool, string, int> OnRewardGranted;
        public static event Action<InterstitialAd> OnClosed;

        public static string AppId
        {
            get { return _appId; }
        }

        public static string[] ZoneIds
        {
            get { return _zoneIds; }
        }

        public static void Configure(string appId, AppOptions options, params string[] zoneIds)
        {
            _appId = appId;
            _zoneIds = zoneIds;
        }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Engine.Later(delegate
            {
                if (OnRequestInterstitial != null) OnRequestInterstitial(new InterstitialAd(zoneId));
            });
        }

        /// <summary>
        /// The ad is watched to its end: OnRewardGranted (success, one "reward"), then OnClosed.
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
                if (OnRewardGranted != null) OnRewardGranted(ad.ZoneId, true, "reward", 1);
                if (OnClosed != null) OnClosed(ad);
            });
        }
    }
}

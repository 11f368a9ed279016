#if UNITY_ANDROID || UNITY_IOS
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
internal interface IAdLoaderClient
{
    //
    // Events.
    //

    // Raised when an ad is failed to load.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when a custom native ad is loaded.
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    //
    // Methods.
    //

    // Load a new ad.
    void LoadAd(AdRequest request);
}
}
#endif // UNITY_ANDROID || UNITY_IOS

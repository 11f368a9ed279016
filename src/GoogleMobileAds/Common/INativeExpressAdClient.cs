#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
internal interface INativeExpressAdClient
{
    //
    // Events.
    //

    // Raised when an ad is received.
    event EventHandler<EventArgs> OnAdLoaded;

    // Raised when an ad request fails.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when an ad opened full screen content.
    event EventHandler<EventArgs> OnAdOpening;

    // Raised when the user returned from the ad and the ad is closed.
    event EventHandler<EventArgs> OnAdClosed;

    // Raised when the ad is causing the user to leave the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    //
    // Methods.
    //

    // Creates a NativeExpressAdView.
    void CreateNativeExpressAdView(
        string adUnitId, AdSize adSize, GoogleMobileAds.Api.AdPosition position);

    // Creates a NativeExpressAdView.
    void CreateNativeExpressAdView(
        string adUnitId, AdSize adSize, int x, int y);

    // Loads an ad.
    void LoadAd(AdRequest request);

    // Shows a NativeExpressAdView.
    void ShowNativeExpressAdView();

    // Hides a NativeExpressAdView.
    void HideNativeExpressAdView();

    // Destroys the NativeExpressAdView.
    void DestroyNativeExpressAdView();
}
}
#endif // UNITY_ANDROID || UNITY_IOS

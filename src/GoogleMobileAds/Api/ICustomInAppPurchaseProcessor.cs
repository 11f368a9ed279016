#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

namespace GoogleMobileAds.Api
{
/// <summary>
/// An interface defining custom in-app purchase handling.
///
/// Implementations process a Custom In-App Purchase when the user selects one
/// of the provided Custom In-App Options. Each call to processPurchase will run
/// on its own thread. To record the final status of the purchase, call
/// RecordResolution once processing is complete.
/// </summary>
/// <seealso cref="ICustomInAppPurchase"/>
public interface ICustomInAppPurchaseProcessor
{
    /// <summary>
    /// Indicates that an inapp purchase has been triggered by an ad.
    /// This function currently runs on the UI thread, so developers
    /// should process inapp purchases in a separate thread.
    /// </summary>
    /// <param name="purchase">The custom inapp purchase object.</param>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
}
}
#endif // UNITY_ANDROID || UNITY_IOS

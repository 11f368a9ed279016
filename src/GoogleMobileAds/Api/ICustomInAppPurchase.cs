#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using GoogleMobileAds.Common;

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
/// <seealso cref="ICustomInAppPurchaseProcessor"/>
public interface ICustomInAppPurchase
{
	/// <summary>
    /// Gets the product id value. This value corresponds to the list of
    /// Custom In-App Purchase options included in the AdLoader.Builder.
    /// </summary>
    string ProductId { get; }

    /// <summary>
    /// Records the status of a custom in-app purchase. This function can only
    /// be called once per purchase.
    /// </summary>
    /// <param name="resolution">A PurchaseResolutionType value</param>
    void RecordResolution(PurchaseResolutionType resolution);
}
}
#endif // UNITY_ANDROID || UNITY_IOS

#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
namespace GoogleMobileAds.Api
{
public interface IInAppPurchaseResult
{
    /// <summary>
    /// In-App Purchase Product Id.
    /// </summary>
    string ProductId { get; }

    /// <summary>
    /// Behaves as unity Purchaser.FinishPurchase().
    /// This function can only be called once per purchase.
    /// </summary>
    void FinishPurchase();
}
}
#endif // UNITY_ANDROID || UNITY_IOS

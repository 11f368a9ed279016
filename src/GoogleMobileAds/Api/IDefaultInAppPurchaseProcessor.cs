#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
namespace GoogleMobileAds.Api
{
public interface IDefaultInAppPurchaseProcessor
{
	/// <summary>
	/// Process a completed in-app purchase.
	/// </summary>
	void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

	/// <summary>
	/// Checks if this purchase is authentic and can be completed.
	/// </summary>
	bool IsValidPurchase(string sku);

	/// <summary>
	/// Android only: Return your public license key for App Key validation.
	/// https://play.google.com/apps/publish/iap
	/// </summary>
	string AndroidPublicKey { get; }
}
}
#endif // UNITY_ANDROID || UNITY_IOS

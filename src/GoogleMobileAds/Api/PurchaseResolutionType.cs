#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

namespace GoogleMobileAds.Api
{
/// <summary>
/// An enum that identifies a purchase resolution.
/// </summary>
public enum PurchaseResolutionType
{
    /// <summary>
    /// An enum representing a failed purchase resolution.
    /// </summary>
    Failure,

    /// <summary>
    /// An enum representing a successful purchase resolution.
    /// </summary>
    Success,

    /// <summary>
    /// An enum representing a cancelled purchase resolution.
    /// </summary>
    Cancelled,

    /// <summary>
    /// An enum representing an invalid product that cannot be resolved.
    /// </summary>
    InvalidProduct
}
}
#endif // UNITY_ANDROID || UNITY_IOS

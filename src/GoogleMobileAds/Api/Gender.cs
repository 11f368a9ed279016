#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

namespace GoogleMobileAds.Api
{
/// <summary>
/// Represent gender types we can send along with AdRequest and are expected back
/// in the callback.
/// </summary>
public enum Gender
{
    /// <summary>
    /// User gender is unknown.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// User is a male.
    /// </summary>
    Male = 1,

    /// <summary>
    /// User is a female.
    /// </summary>
    Female = 2,
}
}
#endif // UNITY_ANDROID || UNITY_IOS

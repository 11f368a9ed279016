#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

namespace GoogleMobileAds.Api
{
public enum NativeAdType
{
    CustomTemplate,
}

}
#endif // UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR

#if UNITY_ANDROID || UNITY_IOS || UNITY_EDITOR
using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
// Encapsulates the interface that is used to communicate with the @ref
// CustomNativeAd instances.
internal interface ICustomNativeTemplateClient
{
    // Gets the ID of the Custom Native Ad template.
    string GetTemplateId();

    // Gets an image that is identified by @ref key as byte-array
    byte[] GetImageByteArray(string key);

    // Returns the names of all available assets.
    List<string> GetAvailableAssetNames();

    // Gets the text associated with the given key.
    string GetText(string key);

    // Programmatically simulates a click on an asset that is identified by
    // @ref assetName.
    void PerformClick(string assetName);

    // Records an impression.
    void RecordImpression();
}
}
#endif // UNITY_ANDROID || UNITY_IOS

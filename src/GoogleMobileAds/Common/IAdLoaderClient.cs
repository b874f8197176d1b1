using System;

// Disable the warning in this file that comments are malformed or incorrect. This type of comment is
// required to allow JSON.NET to dynamically instantiate objects based on a JSON representation of the
// object.
#pragma warning disable 0419
#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Loads native custom template ads. A load either raises OnCustomNativeTemplateAdLoaded or
    /// OnAdFailedToLoad.
    /// </summary>
    public interface IAdLoaderClient
    {

        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(Api.AdRequest request);

    }
}

using System;

// Disable the warning in this file that comments are malformed or incorrect. This type of comment is
// required to allow JSON.NET to dynamically instantiate objects based on a JSON representation of the
// object.
#pragma warning disable 0419
#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interstitial platform client. Create it with an ad unit ID, then call LoadAd. Check IsLoaded
    /// before ShowInterstitial.
    /// </summary>
    public interface IInterstitialClient
    {

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(Api.AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

    }

}

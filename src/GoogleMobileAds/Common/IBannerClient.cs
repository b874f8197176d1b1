using System;

// Disable the warning in this file that comments are malformed or incorrect. This type of comment is
// required to allow JSON.NET to dynamically instantiate objects based on a JSON representation of the
// object.
#pragma warning disable 0419
#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner platform client. Create the view, then call LoadAd. Hide keeps the view for a later
    /// Show; Destroy releases it.
    /// </summary>
    public interface IBannerClient
    {

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

        /// <summary>
        /// Places the view at a given x, y offset instead of an anchored AdPosition.
        /// </summary>
        void CreateBannerView(string adUnitId, Api.AdSize adSize, int x, int y);

        void LoadAd(Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();

    }

}

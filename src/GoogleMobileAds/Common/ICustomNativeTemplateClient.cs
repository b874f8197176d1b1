using System.Collections.Generic;

// Disable the warning in this file that comments are malformed or incorrect. This type of comment is
// required to allow JSON.NET to dynamically instantiate objects based on a JSON representation of the
// object.
#pragma warning disable 0419
#pragma warning disable 1591

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are read by the names listed in GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {

        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Reports the user's click and the ad's display back to the ad network.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();

    }
}

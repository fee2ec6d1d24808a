using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client interface for custom native templates.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the template id of the custom native ad.
        string GetTemplateId();

        // Returns the image as a byte array given the asset name key.
        byte[] GetImageByteArray(string key);

        // Returns the list of available asset names.
        List<string> GetAvailableAssetNames();

        // Returns the string asset given the asset name key.
        string GetText(string key);

        // Signal a user action.
        void PerformClick(string assetName);

        // Called when the CustomNativeTemplateAd has been shown.
        void RecordImpression();
    }
}

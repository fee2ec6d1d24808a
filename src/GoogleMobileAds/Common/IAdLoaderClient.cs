using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for AdLoader clients.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Subscribe before calling LoadAd. An event raised with no handler attached is simply
        /// lost.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Load an ad.
        void LoadAd(AdRequest request);
    }
}

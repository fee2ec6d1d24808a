namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for Mobile Ads SDK client that is responsible for initializing the
    /// SDK and representing it.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the Mobile Ads SDK for the given app Id
        void Initialize(string appId);

        // Sets the application's volume with respect to other sounds.
        void SetApplicationVolume(float volume);

        // Mutes all application sounds.
        void SetApplicationMuted(bool muted);
    }
}

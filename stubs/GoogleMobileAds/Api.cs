// Stand-in for the ad plugin's argument types that src/GoogleMobileAds/Common names (the ad
// service is not on these machines). Nothing calls their members, so they have none.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}

// Stand-in for the ad service's helper that UIManager instantiates from admobPrefab (the ad service
// is not on these machines): it shows no ad, prints one line a call and counts the calls.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;
    public int bannerRequests, interstitialRequests;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RequestBanner()
    {
        bannerRequests++;
        System.Console.WriteLine("Ad: a banner was asked for (no ad service here).");
    }

    public void ShowInterstitial()
    {
        interstitialRequests++;
        System.Console.WriteLine("Ad: an interstitial was asked for (no ad service here).");
    }
}

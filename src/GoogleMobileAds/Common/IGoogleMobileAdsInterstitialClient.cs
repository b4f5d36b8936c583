using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface represents a platform specific client that renders interstitial
    /// ad.  Depending on the platform, this may be a plugin, a wrapper or
    /// something else.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>Creates a new interstitial ad.</summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>Loads an interstitial ad.</summary>
        void LoadAd(AdRequest request);

        /// <summary>Returns true if the interstitial ad is loaded.</summary>
        bool IsLoaded();

        /// <summary>Shows the interstitial ad.</summary>
        void ShowInterstitial();

        /// <summary>Destroys the interstitial ad.</summary>
        void DestroyInterstitial();
    }
}

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface represents a platform specific client that renders banner
    /// ad.  Depending on the platform, this may be a plugin, a wrapper or
    /// something else.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>Creates a banner view using the specified width, height, and position.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>Loads an ad.</summary>
        void LoadAd(AdRequest request);

        /// <summary>Shows the banner view on the screen.</summary>
        void ShowBannerView();

        /// <summary>Hides the banner view from the screen.</summary>
        void HideBannerView();

        /// <summary>Destroys a banner view.</summary>
        void DestroyBannerView();
    }
}

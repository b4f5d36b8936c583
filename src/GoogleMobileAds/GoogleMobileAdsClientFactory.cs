/*
 * Builds the Android banner and interstitial ad clients, each wired to the given listener so that
 * ad events reach the caller.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Common;

namespace GoogleMobileAds {
	// This factory provides ad clients for ad plaforms.
	internal class GoogleMobileAdsClientFactory {

	/// <Summary>
	/// Gets a banner ad client for the @link GoogleMobileAds.Common.IAdListener@/link.
	/// </Summary>
	internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener) {
      // Only Android clients are created; no other platform is chosen here.
      return new AndroidBannerClient(listener);
    }

	/// <Summary>
	/// Gets an interstitial ad client for the @link GoogleMobileAds.Common.IAdListener@/link.
	/// </Summary>
	internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener) {
      return new AndroidInterstitialClient(listener);
    }
  }
}

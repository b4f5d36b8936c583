/*
 * Stands in for the part of the ad plugin that isn't in src/: a full-screen ad that takes its
 * client from GoogleMobileAdsClientFactory and raises its events (AdEvents) when the client
 * reports them.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class InterstitialAd : AdEvents {
		private IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string adUnitId) {
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) {
			client.LoadAd(request);
		}

		public bool IsLoaded() {
			return client.IsLoaded();
		}

		public void Show() {
			client.ShowInterstitial();
		}
	}
}

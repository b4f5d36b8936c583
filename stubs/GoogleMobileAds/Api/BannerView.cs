/*
 * Stands in for the part of the ad plugin that isn't in src/: a banner that takes its client from
 * GoogleMobileAdsClientFactory and raises its events (AdEvents) when the client reports them.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class BannerView : AdEvents {
		private IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) {
			client.LoadAd(request);
		}

		public void Show() {
			client.ShowBannerView();
		}

		public void Hide() {
			client.HideBannerView();
		}

		public void Destroy() {
			client.DestroyBannerView();
		}
	}
}

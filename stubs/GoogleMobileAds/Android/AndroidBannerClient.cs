/*
 * Stands in for the ad service, which can't be had here: a banner client whose load always
 * succeeds, and which prints when the banner is shown, hidden or destroyed instead of drawing it.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android {
	internal class AndroidBannerClient : IGoogleMobileAdsBannerClient {
		private IAdListener listener;

		public AndroidBannerClient(IAdListener listener) {
			this.listener = listener;
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) {
			listener.FireAdLoaded();
		}

		public void ShowBannerView() {
			MonoBehaviour.print("banner shown");
		}

		public void HideBannerView() {
			MonoBehaviour.print("banner hidden");
		}

		public void DestroyBannerView() {
			MonoBehaviour.print("banner destroyed");
		}
	}
}

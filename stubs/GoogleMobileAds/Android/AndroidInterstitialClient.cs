/*
 * Stands in for the ad service, which can't be had here: an interstitial client whose load always
 * succeeds, and which prints when the ad is shown instead of drawing it.
 */
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android {
	internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient {
		private IAdListener listener;
		private bool loaded;

		public AndroidInterstitialClient(IAdListener listener) {
			this.listener = listener;
		}

		public void CreateInterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			listener.FireAdLoaded();
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void ShowInterstitial() {
			MonoBehaviour.print("interstitial shown");
		}

		public void DestroyInterstitial() {
			loaded = false;
		}
	}
}

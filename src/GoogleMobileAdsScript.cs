/*
 * Shows a bottom smart banner whose unit ID and mode are set on the component; an empty AdUnitID
 * turns everything off. Start builds the banner and hides it. In Menu mode, Update shows it once
 * after five seconds. In Game mode it follows the pause overlay, showing when the alpha of
 * GameCore.PauseBlack reaches 0.66 and hiding below that. isVisible keeps Show and Hide to one
 * call per change. OnDestroy, when the scene goes, destroys the banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsScript : MonoBehaviour
{
	public enum adunit {
		Menu,
		Game
	};
	public adunit AdUnit = adunit.Menu;
	
	public string AdUnitID;
	
	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Seconds since start in Menu mode; it is never reset, so the banner is shown once and stays.
	/// </summary>
	private float timer;
	private bool isVisible;
	
	private void Start() {
		if(AdUnitID.Length > 0) {
			if(AdUnit == adunit.Menu) {
				MenuBanner_Start();
			} else if(AdUnit == adunit.Game) {
				GameBanner_Start();
			}
		}
	}
	
	private void Update() {
		if(AdUnitID.Length > 0) {
			if(AdUnit == adunit.Menu) {
				MenuBanner_Update();
			} else if(AdUnit == adunit.Game) {
				GameBanner_Update();
			}
		}
	}
	
	private void OnDestroy() {
		if(bannerView != null) {
			bannerView.Destroy();
		}
	}
	
	/// <summary>
	/// Hidden right after the load request so nothing appears before Update decides.
	/// </summary>
	private void MenuBanner_Start() {
		RequestBanner();
		bannerView.Hide();
		isVisible = false;
	}
	private void GameBanner_Start() {
		RequestBanner();
		bannerView.Hide();
		isVisible = false;
	}
	
	private void MenuBanner_Update() {
		timer += Time.deltaTime;
		if(timer > 5) {
			if(!isVisible) {
				bannerView.Show();
				isVisible = true;
			}
		}
	}
	private void GameBanner_Update() {
		// Game mode needs GameCore.PauseBlack to be assigned before the first frame, since its
		// renderer is read on every Update.
		if(GameCore.PauseBlack.renderer.material.color.a >= .66f) {
			if(!isVisible) {
				bannerView.Show();
				isVisible = true;
			}
		} else {
			if(GameCore.PauseBlack.renderer.material.color.a < .66f && isVisible) {
				bannerView.Hide();
				isVisible = false;
			}
		}
	}
	
	private void RequestBanner()
	{
		// SmartBanner sizes itself to the screen width; the banner is docked at the bottom.
		bannerView = new BannerView(AdUnitID, AdSize.SmartBanner, AdPosition.Bottom);
		
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Handlers are attached before LoadAd so that a quick load or failure still reaches them.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		interstitial = new InterstitialAd(AdUnitID);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(createAdRequest());
	}
	
	/// <summary>
	/// Every request, for a banner or an interstitial, carries the same three keywords.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddKeyword("game")
				.AddKeyword("memory")
				.AddKeyword("simon")
			.Build();
	}
	
	private void ShowInterstitial()
	{
		// IsLoaded guards Show; when the ad is not ready, the call only logs.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		// Load failures are only logged; there is no retry, and visibility stays as isVisible
		// says.
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, System.EventArgs args)
	{
	}

	void HandleAdClosing (object sender, System.EventArgs args)
	{
	}
	public void HandleAdClosed (object sender, System.EventArgs args)
	{
	}

	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
	}
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened (object sender, System.EventArgs args)
	{
	}

	void HandleInterstitialClosing (object sender, System.EventArgs args)
	{
	}
	public void HandleInterstitialClosed (object sender, System.EventArgs args)
	{
	}

	public void HandleInterstitialLeftApplication (object sender, System.EventArgs args)
	{
	}

	#endregion
}

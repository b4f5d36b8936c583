/*
 * Stands in for the part of the ad plugin that isn't in src/: the size of a banner.
 */
namespace GoogleMobileAds.Api {
	public class AdSize {
		/// <summary>A banner as wide as the screen.</summary>
		public static readonly AdSize SmartBanner = new AdSize();
	}
}

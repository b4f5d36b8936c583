/*
 * Event data for a failed ad load, carrying the reason for the failure as a settable text message.
 */
using System;

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	/// <summary> Indicates that an ad has failed to load and give the reason for the failure. </summary>
	public class AdFailedToLoadEventArgs : EventArgs {
		/// <summary> The error message of why an ad failed to load. </summary>
		public string Message {
			get; set;
		}
	}
}

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>Listens for events when a ad is shown.</summary>
    internal interface IAdListener
    {
        /// <summary>Called when an ad is successfully loaded.</summary>
        void FireAdLoaded();
        
        /// <summary>Called when an ad request failed.</summary>
        void FireAdFailedToLoad(string message);

        /// <summary>Called when an ad is clicked.</summary>
        void FireAdOpened();
        
        /// <summary>Called when the user is about to return to the application after an 
        /// ad click.</summary>
        void FireAdClosing();
        
        /// <summary>Called when the user returned from the ad destination.</summary>
        void FireAdClosed();

        /// <summary>Called when the click is going to start a new application (e.g. the
        /// Intent browser) on top this application, so this application will no longer
        /// be visible.</summary>
        void FireAdLeftApplication();
    }
}

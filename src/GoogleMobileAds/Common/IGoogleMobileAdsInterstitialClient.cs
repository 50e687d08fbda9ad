namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for a interstitial client.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates a Google mobile ads interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad using the request.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if the interstitial ad has loaded.
        /// </summary>        
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial.
        /// </summary>    
        void DestroyInterstitial();
    }
}

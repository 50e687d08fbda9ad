namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Methods that must be available to receive events from ad views.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Each Fire method raises one ad event. FireAdFailedToLoad also carries the failure
        /// message.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}

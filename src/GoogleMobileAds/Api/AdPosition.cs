namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad banner position when handling the ad on phones.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, the value of an unset AdPosition.
        /// </summary>
        Top,
        Bottom
    }
}

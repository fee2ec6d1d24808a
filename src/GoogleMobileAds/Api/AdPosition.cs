namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position of the banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members take implicit values 0 to 6 by order, so inserting one shifts later values.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}

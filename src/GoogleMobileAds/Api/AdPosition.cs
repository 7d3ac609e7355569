namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents where on screen an ad view will be placed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad view positioned at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Ad view positioned at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Ad view positioned at the top-left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Ad view positioned at the top-right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Ad view positioned at the bottom-left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Ad view positioned at the bottom-right of the screen.
        /// </summary>
        BottomRight = 5
    }
}

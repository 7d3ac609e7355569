namespace GoogleMobileAds.Common
{
    using UnityEngine;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface to communicate with ad object instances.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// For Internal use only.
        /// </summary>
        void FireAdLeftApplication();
    }
}

namespace GoogleMobileAds.Common
{
    using UnityEngine;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface for communicating with ad object instances.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// For internal use only.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// For internal use only.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void DestroyBannerView();
    }
}

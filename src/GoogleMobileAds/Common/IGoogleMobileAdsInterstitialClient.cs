namespace GoogleMobileAds.Common
{
    using UnityEngine;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface to communicate with ad object instances.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// For internal use only.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// For internal use only.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Internal interface to communicate with ad object instances.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// For internal use only.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}

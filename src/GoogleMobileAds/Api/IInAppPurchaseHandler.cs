namespace GoogleMobileAds.Api
{
    /// <summary>
    /// For Internal use only.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// For Internal use only.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// For Internal use only.
        /// </summary>
        bool IsValidPurchase(string sku);
        
        /// <summary>
        /// For Internal use only.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}

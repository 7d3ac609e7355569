namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Class for transaction information about a user's in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Finishes the purchase and dismiss the ad UI.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Returns the product id of the product the user is intending to purchase.
        /// </summary>
        string ProductId { get; }
    }
}

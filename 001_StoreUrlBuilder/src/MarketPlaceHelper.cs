namespace StoreUrlBuilder
{
    public static class MarketPlaceHelper
    {
        static string productId;

        static MarketPlaceHelper()
        {
        }

        public static string GetDeepLink()
        {
            return "";
        }

        /// <summary>
        /// Private accessor over productId, which reads null until something assigns a value.
        /// </summary>
        static string ProductID
        {
            get { return productId; }
            set { productId = value; }
        }
    }
}

using GoogleMobileAds.Api;

namespace InterstitialController
{
    /// <summary>
    /// Keeps one interstitial ad loaded and shows it on request.
    /// </summary>
    public static class GoogleAdsInterstitial
    {
        private const string AdUnitId = "ca-app-pub-0000000000000000/0000000000";

        private static InterstitialAd interstitial;

        public static void Load()
        {
            if (interstitial != null)
            {
                return;
            }

            interstitial = new InterstitialAd(AdUnitId);
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }

        /// <summary>
        /// Shows the ad when one is loaded, then loads the next.
        /// </summary>
        public static void TryToShow()
        {
            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                interstitial = null;
            }

            Load();
        }
    }
}

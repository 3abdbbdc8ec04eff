// Stand-in for the Google Mobile Ads plugin's interstitials: no ad network here, so an ad is
// "loaded" at once and showing it only logs that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public sealed class AdRequest
    {
        public sealed class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public sealed class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + adUnitId);
            loaded = false;
        }
    }
}

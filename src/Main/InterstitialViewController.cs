using InterstitialController;
using UniViewController;

namespace Main
{
    /// <summary>
    /// A screen that may show an interstitial: one is loaded when the screen starts.
    /// </summary>
    public class InterstitialViewController : BaseViewController
    {
        protected override void Start()
        {
            base.Start();

            GoogleAdsInterstitial.Load();
        }
    }
}

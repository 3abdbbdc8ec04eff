/*
 * Shows a message that there are no new levels, with one button that opens the app's store page
 * for rating and one that leaves this screen. Localized texts and click handlers are set up in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Move;

using ResourceIndexer;
using UniViewController;
using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;

namespace Main
{
    public class NoNewLevelsViewController : BaseViewController
    {
        public new static ViewControllerInfo BuildInfo()
        {
            return new ViewControllerInfo("NoNewLevels");
        }

        [SerializeField]
        Text text;
        [SerializeField]
        Button rateButton;
        [SerializeField]
        Button levelsButton;

        protected override void Awake()
        {
            base.Awake();

            text.text = Resources.GetString(R.String.NoNewLevels);
            
            rateButton.GetComponentInChildren<Text>().text = Resources.GetString(R.String.OpenMarketToRateTheGame);
            rateButton.onClick.AddListener(OnRateButtonClick);
            
            levelsButton.GetComponentInChildren<Text>().text = Resources.GetString(R.String.GoToLevels);
            levelsButton.onClick.AddListener(OnGoToLevelsButtonClick);
        }

        void OnRateButtonClick()
        {
            // Builds an Android market link from the app's bundle identifier, so it points to this
            // app's own listing.
            Application.OpenURL("market://details?id=" + Application.identifier);            
        }

        void OnGoToLevelsButtonClick()
        {
            // Finish is called on the ViewController found through the active scene, not on this
            // controller.
            var mainViewController = SceneManager.GetActiveScene().GetComponent<ViewController>();
            mainViewController.Finish();
        }
    }
}

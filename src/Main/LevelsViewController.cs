/*
 * Shows the level selection list. On start it first sends the player to settings on first launch,
 * then to the tutorial level if that is not completed, and builds the list only after both. When a
 * pushed controller reports back, it repeats the tutorial check and then builds or refreshes the
 * list.
 */
using System.Linq;
using UnityEngine;

using Move;

using UniViewController;
using ResourceIndexer;
using R = ResourceIndexer.Generated.R;

namespace Main
{
    public class LevelsViewController : InterstitialViewController
    {
        const int AvailableLevels = 30;

        public new static ViewControllerInfo BuildInfo()
        {
            return new ViewControllerInfo("Levels");
        }

        [SerializeField]
        GameObject levelContainer;
        [SerializeField]
        LevelItem levelItem;

        protected override void Start()
        {
            base.Start();

            if (PrefsManager.IsFirstLaunch())
            {
                NavigationController.Push(SettingsViewController.BuildInfo());
                
                return;
            }

            if (!PrefsManager.IsTutorialCompleted())
            {
                NavigationController.Push(Level0.BuildInfo());
                
                return;
            }

            PopulateLevels();
        }

        public override void OnResult(string viewControllerName, int requestCode, int resultCode, Bundle arguments)
        {
            base.OnResult(viewControllerName, requestCode, resultCode, arguments);
            
            if (!PrefsManager.IsTutorialCompleted())
            {
                NavigationController.Push(Level0.BuildInfo());
                
                return;
            }
            
            PopulateLevels();
        }

        void PopulateLevels()
        {
            var numberOfExistedItems = levelContainer.transform.childCount;

            // Existing children are rebound by position, so child index i is taken as level number
            // i; this refreshes times and locks after returning from a level.
            for (var i = 0; i < levelContainer.transform.childCount; i++)
            {
                var levelItem = levelContainer.transform.GetChild(i).GetComponent<LevelItem>();
                levelItem.Bind(i, OnLevelSelect);
            }

            if (numberOfExistedItems > 0)
            {
                return;
            }
            
            // Runs only when the container started empty and creates AvailableLevels + 1 entries,
            // numbered 0 through 30, so 31 items in total.
            Enumerable.Range(0, AvailableLevels + 1).ForEach(number =>
            {
                var instanceOfItem = Instantiate(levelItem);
                instanceOfItem.Bind(number, OnLevelSelect);
                instanceOfItem.gameObject.transform.SetParent(levelContainer.transform);
            });
        }

        void OnLevelSelect(int levelNumber)
        {
            // The controller name is built from the number, so selecting 7 pushes "Level7".
            NavigationController.Push(new ViewControllerInfo("Level" + levelNumber));
        }
    }
}

/*
 * Tutorial level that replaces the regular countdown with a timed sequence of instruction texts
 * before play begins. It highlights the current-time and best-time texts in turn while they are
 * explained. A win also marks the tutorial as completed.
 */
using ResourceIndexer;
using ResourceIndexer.Generated;
using System.Collections;
using System.Diagnostics;
using TMPro;
using UniViewController;
using UnityEngine;

namespace Move
{
    public class Level0 : Level
    {
        [SerializeField]
        private TextMeshPro messageText = null;
        [SerializeField]
        private TextMeshPro message2Text = null;

        public static ViewControllerInfo BuildInfo()
        {
            return new ViewControllerInfo("Level0");
        }

        protected override void Awake()
        {
            base.Awake();

            // Forced to 0 whatever value the inspector holds.
            LevelNumber = 0;

            // The start prompt from the base class is cleared, because the tutorial text in the
            // scene replaces it.
            GameInfoPanel.MessageText.text = string.Empty;
            messageText.text = Resources.GetString(R.String.TUTORIAL_0);
        }

        protected override void Start()
        {
            base.Start();

            // Added after the base handlers that Level.Awake subscribed, so it runs after them on
            // a win.
            OnWin += PrefsManager.SetTutorialCompleted;
        }

        /// <summary>
        /// The sequence runs 5 + 10 + 4 + 7 + 3 s of tutorial, then 2 s of Ready and 1 s for each
        /// digit, about 34 s in all. InvokeLevelLoading is not called, so OnLevelLoading listeners
        /// are not notified for this level. The state stays Loading throughout, so lifting the
        /// finger or leaving the start box still loses.
        /// </summary>
        protected override IEnumerator DelayStart()
        {
            State = LevelState.Loading;

            messageText.text = Resources.GetString(R.String.TUTORIAL_1);

            yield return new WaitForSeconds(5f);

            messageText.text = Resources.GetString(R.String.TUTORIAL_1);
            message2Text.text = Resources.GetString(R.String.TUTORIAL_2);

            yield return new WaitForSeconds(10f);

            GameInfoPanel.CurrentTimeText.color = GameColor.Green;
            messageText.text = Resources.GetString(R.String.TUTORIAL_3);
            message2Text.text = string.Empty;

            yield return new WaitForSeconds(4f);

            GameInfoPanel.CurrentTimeText.color = Color.white;
            GameInfoPanel.BestTimeText.color = GameColor.Green;
            // The tutorial text takes the time limit in minutes as its format argument.
            messageText.text = string.Format(Resources.GetString(R.String.TUTORIAL_4), MaxLevelTimeMinutes);

            yield return new WaitForSeconds(7f);

            GameInfoPanel.BestTimeText.color = Color.white;
            messageText.text = Resources.GetString(R.String.TUTORIAL_5);

            yield return new WaitForSeconds(3f);

            messageText.text = string.Empty;
            GameInfoPanel.MessageText.text = Resources.GetString(R.String.READY);

            yield return new WaitForSeconds(2f);

            GameInfoPanel.MessageText.text = "3";

            yield return new WaitForSeconds(1f);

            GameInfoPanel.MessageText.text = "2";

            yield return new WaitForSeconds(1f);

            GameInfoPanel.MessageText.text = "1";

            yield return new WaitForSeconds(1f);

            GameInfoPanel.MessageText.text = Resources.GetString(R.String.GO);

            State = LevelState.InProgress;
            TimerWatch = Stopwatch.StartNew();

            InvokeLevelStart();
        }
    }
}

/*
 * Runs one level as a small state machine driven by touch input. A touch inside the start box
 * starts a countdown coroutine. Lifting the finger, leaving the box during the countdown, hitting
 * anything but the win line, moving too fast or running past the time limit ends the level as
 * lost. Touching the win line ends it as won. Both outcomes raise events that plugins and the ball
 * listen to, then record the play, store any new best time and show a result dialog after a short
 * pause.
 */
using InterstitialController;
using Main;
using ResourceIndexer;
using ResourceIndexer.Generated;
using System;
using System.Collections;
using System.Diagnostics;
using TMPro;
using UniViewController;
using UnityEngine;
using UnityEngine.UI;

namespace Move
{
    public class Level : InterstitialViewController
    {
        /// <summary>
        /// State moves Idle, then Loading during the countdown, then InProgress, and ends in Win or
        /// GameOver. Update ignores all input once it reaches GameOver.
        /// </summary>
        public enum LevelState
        {
            Idle,
            Loading,
            InProgress,
            Win,
            GameOver
        }

        public const int MaxLevelTimeMinutes = 5;
        /// <summary>
        /// 5 * 60 * 1000 = 300000 ms.
        /// </summary>
        public const int MaxLevelTimeMillis = MaxLevelTimeMinutes * 60 * 1000;

        public event Action OnLevelLoading;
        public event Action OnLevelStart;
        public event Action OnWin;
        public event Action OnGameOver;

        public LevelState State { get; protected set; }

        [SerializeField]
        public int LevelNumber = 0;

        [SerializeField]
        protected LevelPlugin LevelPlugin = null;
        [SerializeField]
        protected GameInfoPanel GameInfoPanel = null;
        [SerializeField]
        protected Collider2D StartBoxCollider = null;
        [SerializeField]
        protected Collider2D WinCollider = null;

        [SerializeField]
        protected CameraShaker CameraShaker = null;
        [SerializeField]
        protected LevelResultDialog LevelResultDialog = null;

        /// <summary>
        /// Null until the countdown reaches GO. SetGameOver clears it, but SetWin only stops it, so
        /// CheckBestTimeChange can still read the winning elapsed time.
        /// </summary>
        protected Stopwatch TimerWatch = null;

        protected override void PreparePlugins()
        {
            base.PreparePlugins();

            if (LevelPlugin != null)
            {
                AddPlugin(LevelPlugin);
            }
        }

        protected override void Awake()
        {
            base.Awake();

            Camera.main.orthographicSize = PrefsManager.GetCameraOrthographicSize();

            GameInfoPanel.MessageText.text = Resources.GetString(R.String.START_LEVEL_BTN);
            GameInfoPanel.CurrentTimeText.text = TimeSpan.Zero.Formatted();

            State = LevelState.Idle;

            LoadLevelBestTime();

            // Subscribed here so that every finish, whatever caused it, records the play and shows
            // the result dialog.
            OnWin += () => ProcessLevelFinish(true);
            OnGameOver += () => ProcessLevelFinish(false);
        }

        protected override void Update()
        {
            base.Update();

            if (State == LevelState.GameOver)
            {
                return;
            }

            // A new touch inside the start box begins the countdown while the level waits; it is
            // checked before touch end so a fresh start wins over other rules.
            if (State == LevelState.Idle && InputHelper.IsTouchStarted && StartBoxCollider.OverlapPoint(InputHelper.ScreenToWorldTouchPosition))
            {
                StartCoroutine(DelayStart());
            }
            else if (InputHelper.IsTouchEnded && (State == LevelState.Loading || State == LevelState.InProgress))
            {
                SetGameOver();
            }
            else if (InputHelper.IsTochedInProgress && State == LevelState.Loading)
            {
                if (!StartBoxCollider.OverlapPoint(InputHelper.ScreenToWorldTouchPosition))
                {
                    SetGameOver();
                }
            }

            // The timer is null before GO and after a game over, so there is no time to show then.
            if (TimerWatch == null)
            {
                return;
            }

            GameInfoPanel.CurrentTimeText.text = TimerWatch.Elapsed.Formatted();

            // Reaching 300000 ms loses. The text is then pinned to exactly the limit, so a frame
            // of overshoot is not shown.
            if (TimerWatch.ElapsedMilliseconds >= MaxLevelTimeMillis)
            {
                SetGameOver();

                GameInfoPanel.CurrentTimeText.text = TimeSpan.FromMilliseconds(MaxLevelTimeMillis).Formatted();
            }
        }

        /// <summary>
        /// Any contact other than the win collider counts as a loss.
        /// </summary>
        public void ProcessCollide(Collision2D otherObject)
        {
            if (otherObject.collider == WinCollider)
            {
                SetWin();
            }
            else
            {
                SetGameOver();
            }
        }

        public void ProcessBallMovement(float velocity)
        {
            LineRenderer lineRenderer = WinCollider.GetComponent<LineRenderer>();

            // Color.Lerp clamps its factor, so a velocity of 0 gives green, 1 or more gives red,
            // and 0.5 gives the midpoint.
            Color newColor = Color.Lerp(GameColor.Green, GameColor.Red, velocity);

            lineRenderer.startColor = newColor;
            lineRenderer.endColor = newColor;

            if (velocity >= 0.99f)
            {
                SetGameOver();
            }
        }

        /// <summary>
        /// The countdown takes 1 s plus three 0.5 s steps, 2.5 s in all. The state stays Loading
        /// throughout, so Update keeps enforcing the start box, and the timer only starts at GO.
        /// </summary>
        protected virtual IEnumerator DelayStart()
        {
            State = LevelState.Loading;

            GameInfoPanel.MessageText.text = Resources.GetString(R.String.READY);

            InvokeLevelLoading();

            yield return new WaitForSeconds(1f);

            GameInfoPanel.MessageText.text = "3";

            yield return new WaitForSeconds(0.5f);

            GameInfoPanel.MessageText.text = "2";

            yield return new WaitForSeconds(0.5f);

            GameInfoPanel.MessageText.text = "1";

            yield return new WaitForSeconds(0.5f);

            GameInfoPanel.MessageText.text = Resources.GetString(R.String.GO);

            State = LevelState.InProgress;
            TimerWatch = Stopwatch.StartNew();

            InvokeLevelStart();
        }

        protected void InvokeLevelLoading()
        {
            OnLevelLoading?.Invoke();
        }

        protected void InvokeLevelStart()
        {
            OnLevelStart?.Invoke();
        }

        private void SetWin()
        {
            TimerWatch.Stop();
            // This also stops a countdown that is still running.
            StopAllCoroutines();

            State = LevelState.Win;

            GameInfoPanel.MessageText.color = GameColor.Green;
            GameInfoPanel.MessageText.text = Resources.GetString(R.String.WIN_MESSAGE);

            OnWin?.Invoke();
        }

        private void SetGameOver()
        {
            TimerWatch?.Stop();
            // Clearing the timer stops Update from refreshing the time and from testing the limit
            // again.
            TimerWatch = null;

            CameraShaker.Shake();
            StopAllCoroutines();

            State = LevelState.GameOver;

            GameInfoPanel.MessageText.color = GameColor.Red;
            GameInfoPanel.MessageText.text = Resources.GetString(R.String.LOSE_MESSAGE);

            OnGameOver?.Invoke();
        }

        private void LoadLevelBestTime()
        {
            int bestTimeMillis = PrefsManager.GetLevelBestTimeMillis(LevelNumber);

            // A negative stored value means no best time yet, so the limit is shown in its place.
            if (bestTimeMillis < 0)
            {
                bestTimeMillis = MaxLevelTimeMillis;
            }

            GameInfoPanel.BestTimeText.text = bestTimeMillis.ToFormattedTime();
        }

        private void ProcessLevelFinish(bool isWin)
        {
            PrefsManager.SetLevelPlayed(LevelNumber);

            // Ends any running coroutine before the delayed dialog starts.
            StopAllCoroutines();

            StartCoroutine(ShowFinishDialog(isWin));
        }

        private IEnumerator ShowFinishDialog(bool isWin)
        {
            // Show result not immediately to give a user time to realize who is win or lose.
            yield return new WaitForSeconds(0.2f);

            if (isWin)
            {
                bool newBestTime = CheckBestTimeChange();

                LevelResultDialog.ShowAsWin(LevelNumber, newBestTime);
            }
            else
            {
                LevelResultDialog.ShowAsFail(LevelNumber);

                GoogleAdsInterstitial.TryToShow();
            }
        }

        private bool CheckBestTimeChange()
        {
            int bestTimeMillis = PrefsManager.GetLevelBestTimeMillis(LevelNumber);

            // For example, with 42000 ms stored, a 38500 ms run is saved and returns true. A 45000
            // ms run returns false and leaves the stored time alone.
            if (bestTimeMillis < 0 || TimerWatch.ElapsedMilliseconds < bestTimeMillis)
            {
                PrefsManager.SetLevelBestTimeMillis(LevelNumber, TimerWatch.ElapsedMilliseconds);
                GameInfoPanel.BestTimeText.text = TimerWatch.Elapsed.Formatted();

                BestLevelTimeReporter.ReportScore(LevelNumber);

                return true;
            }

            return false;
        }
    }
}

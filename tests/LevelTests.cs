/*
 * Plays levels end to end through the GameTest harness. Each test opens a level, or the tutorial,
 * from the main menu. It drives play with press, drag, jump, release, wait and click commands, and
 * runs single frames where it must sample text. It then checks the countdown, each way of losing,
 * winning and the stored best times, the group leaderboard report, the tutorial's texts and its
 * completion flag, and info messages that appear only once. The checks read the game's panels, the
 * PrefsManager values, the rendered Screen text and the captured log.
 */
using System.Collections.Generic;
using System.Linq;
using Move;
using ResourceIndexer;
using ResourceIndexer.Generated;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelTests : GameTest
    {
        [Fact]
        public void PressInTheStartBoxCountsDownThenTheBallFollowsTheFinger()
        {
            OpenLevel(1);
            var ball = Find<MovingBall>().transform;
            Assert.Equal(0f, ball.localScale.x);
            var messages = new List<string>();
            Run(PressStart);
            // 130 frames are sampled one by one. Distinct keeps each text in the order it first
            // appeared, so the assertion checks both which countdown texts appear and their order.
            for (var frame = 0; frame < 130; frame++)
            {
                Engine.RunFrames(1);
                messages.Add(Find<GameInfoPanel>().MessageText.text);
            }
            Assert.Equal(new[] { "Ready", "3", "2", "1", "Go!" }, messages.Distinct());
            Assert.Equal(Level.LevelState.InProgress, Find<Level>().State);
            // The screen point 540, 960 is where the test expects world (0, 0), so after the drag
            // the ball sits at the origin.
            Run("drag 540 960", "wait 0.2");
            Assert.Equal(0.3f, ball.localScale.x, 2);
            Assert.Equal(0f, ball.position.y, 2);
            Assert.Equal(0f, ball.position.x, 2);
        }

        /// <summary>
        /// Each row gives the two commands run between PressStart and the last half-second wait. Go
        /// comes 2.6 s after the press, as in StartLevel, so the second row drags during the
        /// countdown, while the third and fourth act after Go.
        /// </summary>
        [Theory]
        [InlineData("release", "wait 3")]
        [InlineData("wait 0.5", "drag 540 600")]
        [InlineData("wait 2.6", DragToObstacle)]
        [InlineData("wait 3", "jump 540 1000")]
        public void EachWayToLoseEndsTheLevel(string first, string second)
        {
            OpenLevel(2);
            var camera = Camera.main.transform;
            Run(PressStart, first, second, "wait 0.5");
            Assert.Equal("You lost!", Find<GameInfoPanel>().MessageText.text);
            Assert.Equal(GameColor.Red, Find<GameInfoPanel>().MessageText.color);
            Assert.Equal(Level.LevelState.GameOver, Find<Level>().State);
            Assert.Equal(0f, Find<MovingBall>().transform.localScale.x);
            // Losing still marks the level as played.
            Assert.True(PrefsManager.IsLevelPlayed(2));
            Assert.Contains("Retry | Levels", Screen);
            // A lost level offers no Next in its dialog.
            Assert.DoesNotContain("Next", Screen);
            Assert.Contains("Interstitial ad shown", Log);
            Assert.Equal(0f, camera.position.x);
        }

        [Fact]
        public void WinStoresABetterTimeOnly()
        {
            OpenLevel(3);
            StartLevel();
            Run(DragToFinish, "wait 0.3");
            var panel = Find<GameInfoPanel>();
            Assert.Equal("You made it!", panel.MessageText.text);
            Assert.Equal(GameColor.Green, panel.MessageText.color);
            var stored = PrefsManager.GetLevelBestTimeMillis(3);
            Assert.True(stored >= 0);
            // The best-time label shows the stored milliseconds through the same ToFormattedTime
            // used elsewhere.
            Assert.Equal(stored.ToFormattedTime(), panel.BestTimeText.text);
            Assert.Contains("New best time! | Retry | Next | Levels", Screen);
            // While the result dialog is up, pressing the start box and releasing does not restart
            // the level: the state and message stay those of the win.
            Run(PressStart, "wait 3", "release", "wait 0.3");
            Assert.Equal(Level.LevelState.Win, Find<Level>().State);
            Assert.Equal("You made it!", panel.MessageText.text);

            // A stored time of 0 cannot be beaten, so the next win leaves it at 0 and shows no
            // new-best line.
            PrefsManager.SetLevelBestTimeMillis(3, 0);
            Run("click Retry");
            StartLevel();
            Run(DragToFinish, "wait 0.3");
            Assert.Equal(0, PrefsManager.GetLevelBestTimeMillis(3));
            Assert.Contains("You made it! (green) | ", Screen);
            Assert.DoesNotContain("New best time!", Screen);
        }

        [Fact]
        public void GroupTotalIsReportedOnceAllTenLevelsHaveTimes()
        {
            GooglePlayGames.PlayGamesPlatform.SignInSucceeds = true;
            GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(_ => { }, false);
            // Range(11, 8) gives levels 11 to 18 a time of 1000 ms each. Winning 19 and 20 brings
            // the count to ten, so the reported total is 8 × 1000 plus the two real times.
            Enumerable.Range(11, 8).ToList().ForEach(number => PrefsManager.SetLevelBestTimeMillis(number, 1000));
            OpenLevel(19);
            StartLevel();
            // After level 19 only nine levels have times, so nothing is reported yet. OK closes a
            // dialog shown on opening level 20, since Run asserts that each click succeeds.
            Run(DragToFinish, "wait 0.3", "click Next", "click OK");
            Assert.DoesNotContain("reported", Log);
            StartLevel();
            Run(DragToFinish, "wait 0.3");
            var total = 8000 + PrefsManager.GetLevelBestTimeMillis(19) + PrefsManager.GetLevelBestTimeMillis(20);
            Assert.Contains("Score " + total + " reported to LEADERBOARD_ID_LEVEL_1020: True", Log);
        }

        [Fact]
        public void TutorialExplainsThenAWinCompletesIt()
        {
            OpenTutorial();
            var texts = new List<string>();
            Run(PressStart);
            // 1750 frames cover the whole tutorial. The text is read from Level0's private
            // messageText field.
            for (var frame = 0; frame < 1750; frame++)
            {
                Engine.RunFrames(1);
                texts.Add(Field<TMPro.TextMeshPro>(Find<Level0>(), "messageText").text);
            }
            var tutorial = new[] { R.String.TUTORIAL_1, R.String.TUTORIAL_3, R.String.TUTORIAL_4, R.String.TUTORIAL_5 }.Select(Resources.GetString);
            // The expected sequence is the four tutorial strings with 5 put into their
            // placeholder, followed by the empty text.
            Assert.Equal(tutorial.Select(text => string.Format(text, 5)).Append(""), texts.Distinct());
            Assert.Contains("at most 5 minutes", texts.Distinct().ElementAt(2));
            Assert.Equal("Go!", Find<GameInfoPanel>().MessageText.text);
            // Reaching Go is not enough: only the win that follows sets the flag.
            Assert.False(PrefsManager.IsTutorialCompleted());
            Run(DragToFinish, "wait 0.3");
            Assert.True(PrefsManager.IsTutorialCompleted());
        }

        [Fact]
        public void TutorialLostIsNotCompleted()
        {
            OpenTutorial();
            // Releasing after one second loses the tutorial. Clicking Levels then leaves the
            // screen on Level0, as asserted.
            Run(PressStart, "wait 1", "release", "wait 0.3", "click Levels");
            Assert.False(PrefsManager.IsTutorialCompleted());
            Assert.StartsWith("[Level0]", Screen);
        }

        /// <summary>
        /// Only the first launch is marked done, so Play opens Level0, the tutorial, instead of the
        /// level list.
        /// </summary>
        static void OpenTutorial()
        {
            PrefsManager.SetFirstLaunchPerformed();
            Run("wait 1.1", "click Play");
        }

        [Theory]
        [InlineData(5, "From here on the obstacles move.")]
        [InlineData(10, "Careful: when the countdown ends")]
        [InlineData(18, "Crossing a blue line")]
        [InlineData(7, "Move steadily")]
        public void InfoMessageShowsOncePerLevel(int number, string message)
        {
            OpenLevel(number);
            Assert.Contains(message, Screen);
            // OK closes the message, the release loses, and Retry reopens the same level, this
            // time without the message.
            Run("click OK", PressStart, "release", "wait 0.3", "click Retry");
            Assert.DoesNotContain(message, Screen);
        }
    }
}

/*
 * Walks the menus through the rendered Screen text and the captured log. It covers the splash
 * giving way to the main menu and the first-launch path through the settings. It also covers the
 * camera size the settings store, leaderboards with and without sign-in, and the level list with
 * each level's state. The last level's closing screen and the result dialog's Retry, Next and
 * Levels buttons are covered too. Prefs are set directly where a test needs a given history.
 */
using GooglePlayGames;
using Move;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ScreenTests : GameTest
    {
        [Fact]
        public void SplashGivesWayToTheMainMenuAfterOneSecond()
        {
            // The splash is still up at 0.9 s and gone by 1.1 s.
            Run("wait 0.9");
            Assert.StartsWith("[Splash]", Screen);
            Run("wait 0.2");
            Assert.Equal("[Main] Play | Settings | Leaderboards", Screen);
            // Without SignInSucceeds set, the automatic sign-in logs as failed.
            Assert.Contains("Authenticated: False", Log);
        }

        [Fact]
        public void PlayOnAFirstLaunchOpensTheSettingsOverTheLevelList()
        {
            Run("wait 1.1", "click Play");
            Assert.StartsWith("[Settings]", Screen);
            // On a first launch, saving the settings leads on to Level0.
            Run("click Save");
            Assert.StartsWith("[Level0]", Screen);
        }

        [Fact]
        public void SettingsButtonOpensTheSettings()
        {
            Run("wait 1.1", "click Settings");
            Assert.StartsWith("[Settings]", Screen);
        }

        [Fact]
        public void LeaderboardsExplainARefusedSignIn()
        {
            Run("wait 1.1", "click Leaderboards");
            Assert.Contains("Sign in to Google Play Games", Screen);
            // A refused sign-in shows an explanation and never logs the leaderboards.
            Assert.DoesNotContain("Leaderboards:", Log);
        }

        [Fact]
        public void LeaderboardsAreShownWhenSignedIn()
        {
            PlayGamesPlatform.SignInSucceeds = true;
            Run("wait 1.1", "click Leaderboards");
            Assert.Contains("Leaderboards: no scores", Log);
            Assert.DoesNotContain("Sign in", Screen);
        }

        [Fact]
        public void SettingsStoreTheCameraSizeThatLevelsThenUse()
        {
            Run("wait 1.1", "click Settings");
            // The slider starts at camera size 5.
            Assert.Equal(5f, Find<Slider>().value);
            Assert.Contains("Choose how much of a level", Screen);
            // Saving 7 also ends the first launch, and the next level opened uses size 7.
            Run("slide 7", "click Save");
            Assert.StartsWith("[Main]", Screen);
            Assert.False(PrefsManager.IsFirstLaunch());
            Assert.Equal(7f, PrefsManager.GetCameraOrthographicSize());
            Run("click Play");
            Assert.StartsWith("[Level0]", Screen);
            Assert.Equal(7f, Camera.main.orthographicSize);
        }

        [Fact]
        public void LevelListShowsEachLevelsStateAndOpensOnlyOpenLevels()
        {
            PrefsManager.SetLevelBestTimeMillis(0, 61500);
            PrefsManager.SetLevelBestTimeMillis(1, 1000);
            PrefsManager.SetLevelPlayed(3);
            OpenLevels();
            // Level 0's 61500 ms shows as 01:01:50 and level 1's 1000 ms as 00:01:00. Level 2
            // follows a level with a time, level 3 is only played and level 4 is locked.
            Assert.StartsWith("[Levels] 0 | 01:01:50 | 1 | 00:01:00 | 2 | Ready to play | 3 | In progress | 4 | Not available", Screen);
            Assert.EndsWith("30 | Not available | Back", Screen);
            // 31 items, one for each level from 0 to 30.
            Assert.Equal(31, Find<Transform>("Container").childCount);

            // Clicking a level that is not available leaves the list open.
            Run("click 4");
            Assert.StartsWith("[Levels]", Screen);
            Run("click 3");
            Assert.StartsWith("[Level3]", Screen);
            PrefsManager.SetLevelBestTimeMillis(3, 2000);
            Run(PressStart, "release", "wait 0.3", "click Levels");
            Assert.Contains("3 | 00:02:00 | 4 | Ready to play", Screen);
            // After level 3 gets a time, level 4 becomes ready. Returning to the list still gives
            // 31 items, so the list is not duplicated.
            Assert.Equal(31, Find<Transform>("Container").childCount);
        }

        [Fact]
        public void NoNewLevelsRatesTheGameOrReturnsToTheList()
        {
            OpenLevel(30);
            Run(PressStart, "wait 2.6", DragToFinish, "wait 0.3", "click Next");
            // Next after level 30 opens the closing screen instead of a level.
            Assert.Equal("[NoNewLevels] You have finished every level. New levels are on their way! | Rate the game | Go to levels", Screen);
            Run("click Rate the game");
            // Rating the game opens the store page through OpenURL, as the log shows.
            Assert.Contains("OpenURL: market://details?id=com.example.game", Log);
            Run("click Go to levels");
            Assert.StartsWith("[Levels]", Screen);
        }

        [Fact]
        public void ResultDialogRetriesOrGoesOnOrBack()
        {
            OpenLevel(4);
            Run(PressStart, "release", "wait 0.3", "click Retry");
            // Retry reopens level 4 at its start prompt.
            Assert.StartsWith("[Level4] Hold the start box to begin", Screen);
            Run(PressStart, "wait 2.6", DragToFinish, "wait 0.3", "click Next");
            Assert.StartsWith("[Level5]", Screen);
            Run("click OK", PressStart, "release", "wait 0.3");
            Assert.DoesNotContain("Next", Screen);
            Run("click Levels");
            // The win earlier in this test stored a time for level 4 that starts with 00:00.
            Assert.Contains("4 | 00:00", Screen);
            Assert.StartsWith("[Levels]", Screen);
        }
    }
}

/*
 * Checks the moving parts of levels and the smaller helpers. Rotaters, rigidbodies, animations and
 * translaters should run only while a level is in progress and stop when it ends. Animators should
 * loop on schedule, trigger listeners should count entries, and the growing ball should grow and
 * shrink. Encrypted prefs should round-trip with their per-level keys, the key generator should
 * print its tables, and the time, enum and scene helpers should work. Many tests reach private
 * fields by name through GameTest.Field, so renaming those fields breaks the tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Move;
using ResourceIndexer.Generated;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Tests
{
    public class PartTests : GameTest
    {
        /// <summary>
        /// Each row is a level number and the name of its plugin's private list of rotaters.
        /// </summary>
        [Theory]
        [InlineData(4, "localRotaters")]
        [InlineData(8, "rotaters")]
        [InlineData(24, "localRotaters")]
        public void RotatersTurnOnlyWhileTheLevelRuns(int number, string field)
        {
            OpenLevel(number);
            // Field looks up the named field on the object's own type, then on each base type in
            // turn.
            var rotaters = Field<List<LocalRotater>>(Find<Main.LevelPlugin>(), field);
            Assert.All(rotaters, rotater => Assert.False(rotater.enabled));
            StartLevel();
            // The angle is taken right at Go and compared 0.1 s later, to prove the rotation
            // advances.
            var angle = rotaters[0].transform.localRotation.eulerAngles.z;
            Run("wait 0.1");
            Assert.All(rotaters, rotater => Assert.True(rotater.enabled));
            Assert.NotEqual(angle, rotaters[0].transform.localRotation.eulerAngles.z);
            // Releasing ends the level, which disables every rotater again.
            Run("release");
            Assert.All(rotaters, rotater => Assert.False(rotater.enabled));
        }

        [Fact]
        public void Level10FreesItsBodiesAndPlaysItsAnimationWhileItRuns()
        {
            OpenLevel(10);
            var plugin = Find<Level10Plugin>();
            var bodies = Field<List<Rigidbody2D>>(plugin, "rigidbodies");
            var animation = Field<Animation>(plugin, "startAnimation");
            // Bodies stay static before the start, turn dynamic during play and turn static again
            // after the release.
            Assert.All(bodies, body => Assert.Equal(RigidbodyType2D.Static, body.bodyType));
            StartLevel();
            Assert.All(bodies, body => Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType));
            Assert.True(animation.isPlaying && animation.enabled);
            Run("release");
            Assert.All(bodies, body => Assert.Equal(RigidbodyType2D.Static, body.bodyType));
            // After the release the animation has stopped and the rotater on the same object is
            // disabled.
            Assert.False(animation.isPlaying || animation.GetComponent<LocalRotater>().enabled);
        }

        [Fact]
        public void Level18BlueLinesChangeTheRotatersSpeeds()
        {
            OpenLevel(18);
            var plugin = Find<Level18Plugin>();
            var outer = Field<List<LocalRotater>>(plugin, "outerRotaters");
            var inner = Field<List<LocalRotater>>(plugin, "innerRotaters");
            StartLevel();
            Run("drag 540 960", "wait 0.5");
            // Half a second after the drag, the first outer rotater's speed lies between 1 and
            // 1499; after another 0.6 s every outer speed is 0.
            Assert.InRange(outer[0].Speed, 1f, 1499f);
            Run("wait 0.6");
            Assert.All(outer, rotater => Assert.Equal(0f, rotater.Speed));
            Run("drag 540 1300");
            // Dragging to y 1300 puts the inner rotaters at 1500 at once; dragging back and
            // waiting 1.1 s brings them to 200, while the outer ones stay at 0.
            Assert.All(inner, rotater => Assert.Equal(1500f, rotater.Speed));
            Run("drag 540 960", "wait 1.1");
            Assert.All(inner, rotater => Assert.Equal(200f, rotater.Speed));
            Assert.All(outer, rotater => Assert.Equal(0f, rotater.Speed));
        }

        [Fact]
        public void Level25FreesItsBodiesInTwoWavesAndRunsItsStars()
        {
            OpenLevel(25);
            var plugin = Find<Level25Plugin>();
            var bodies = Field<List<Rigidbody2D>>(plugin, "rigidbodies");
            var stars = Field<List<Translater>>(plugin, "stars");
            StartLevel();
            // Comparing sequences requires exactly two bodies: at Go the first is still static and
            // the second dynamic, and by 0.5 s both are dynamic.
            Assert.Equal(new[] { RigidbodyType2D.Static, RigidbodyType2D.Dynamic }, bodies.Select(body => body.bodyType));
            Assert.All(stars, star => Assert.True(star.GetComponent<LocalRotater>().enabled));
            Run("wait 0.5");
            Assert.All(bodies, body => Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType));
            Run("release");
            Assert.All(stars, star => Assert.False(star.GetComponent<LocalRotater>().enabled));
        }

        [Fact]
        public void Level17MovesItsPartsOnlyWhileItRuns()
        {
            OpenLevel(17);
            var part = Field<List<Translater>>(Find<Level17Plugin>(), "translaters")[0].transform;
            var origin = part.localPosition;
            // Two seconds after the press is still before Go at 2.6 s, so the part has not moved;
            // by 2.9 s it has. Once released, it keeps its position.
            Run(PressStart, "wait 2");
            Assert.Equal(origin, part.localPosition);
            Run("wait 0.9", "release");
            var stopped = part.localPosition;
            Assert.NotEqual(origin, stopped);
            Run("wait 0.5");
            Assert.Equal(stopped, part.localPosition);
        }

        [Fact]
        public void AnimatorsReachTheirTargetsAfterTheirDelayAndLoopBack()
        {
            OpenLevel(1);
            var translater = Find<Transform>("Translater");
            var rotater = Find<Transform>("Rotater");
            var scaler = Find<Transform>("Scaler");
            StartLevel();
            // Traced: at Go the translater is at y 2. At 0.6 s it is at 3, with rotation 90 and
            // scale 2. At 1.3 s it is back to 2, 0 and 1. After the release the scale stays 1.
            Assert.Equal(2f, translater.localPosition.y);
            Run("wait 0.6");
            Assert.Equal(3f, translater.localPosition.y);
            Assert.Equal(90f, rotater.localRotation.eulerAngles.z);
            Assert.Equal(2f, scaler.localScale.x);
            Run("wait 0.7");
            Assert.Equal(2f, translater.localPosition.y);
            Assert.Equal(0f, rotater.localRotation.eulerAngles.z);
            Assert.Equal(1f, scaler.localScale.x);
            Run("release", "wait 1");
            Assert.Equal(1f, scaler.localScale.x);
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 2)]
        public void TriggerListenerFiresOnceOrEveryTime(bool oneTimeTrigger, int expected)
        {
            OpenLevel(1);
            var line = new GameObject("Line");
            line.transform.position = new Vector3(0f, -2f, 0f);
            line.AddComponent<BoxCollider2D>().isTrigger = true;
            var listener = line.AddComponent<TriggerListener>();
            var count = 0;
            var onTriggerEnter = new UnityEvent();
            onTriggerEnter.AddListener(() => count++);
            // The private event and the one-time flag are set by reflection, so the test counts
            // each firing itself.
            typeof(TriggerListener).GetField("onTriggerEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listener, onTriggerEnter);
            typeof(TriggerListener).GetField("oneTimeTrigger", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listener, oneTimeTrigger);
            StartLevel();
            // At camera size 5 with 960 as the screen middle, one world unit is 192 points. So y
            // 700 is about -1.35 and y 300 about -3.44, and the drags cross the line at y -2 on
            // the way down and again on the way up.
            Run("drag 540 700", "drag 540 300", "drag 540 700");
            Assert.Equal(expected, count);
        }

        [Fact]
        public void AnimationHelperPlaysTheAnimation()
        {
            var gameObject = new GameObject("Animated");
            gameObject.AddComponent<Animation>();
            // No level is needed: the helper works on a bare object holding an Animation.
            gameObject.AddComponent<AnimationHelper>().Play();
            Assert.True(gameObject.GetComponent<Animation>().isPlaying);
        }

        [Fact]
        public void GrowingBallGrowsWhileItMovesAndShrinksBackAtRest()
        {
            OpenLevel(20);
            var ball = Find<SizeChangingMovingBall>().transform;
            StartLevel();
            Run("wait 0.4", "drag 540 600");
            // While being dragged the level 20 ball is larger than 0.5; after 8 s at rest it is
            // back to 0.3.
            Assert.True(ball.localScale.x > 0.5f);
            Run("wait 8");
            Assert.Equal(0.3f, ball.localScale.x, 2);
        }

        [Fact]
        public void SecurePrefsRoundTripAndFallBackToTheDefault()
        {
            var key = LevelKeys.GetKey(1);
            var iv = LevelKeys.GetIV(1);
            SecurePlayerPrefs.SetInt("int", 42, key, iv);
            SecurePlayerPrefs.SetFloat("float", 1.5f, key, iv);
            SecurePlayerPrefs.SetString("string", "text", key, iv);
            Assert.Equal(42, SecurePlayerPrefs.GetInt("int", -1, key, iv));
            Assert.Equal(1.5f, SecurePlayerPrefs.GetFloat("float", -1f, key, iv));
            Assert.Equal("text", SecurePlayerPrefs.GetString("string", null, key, iv));
            // The plain PlayerPrefs has no "int" key, so the secure store keeps values under other
            // names.
            Assert.False(PlayerPrefs.HasKey("int"));
            Assert.Equal(-1, SecurePlayerPrefs.GetInt("missing", -1, key, iv));
            // A missing name, or reading with level 2's key, both give the default -1.
            Assert.Equal(-1, SecurePlayerPrefs.GetInt("int", -1, LevelKeys.GetKey(2), iv));
        }

        [Fact]
        public void EveryLevelStoresItsBestTimeUnderItsOwnKey()
        {
            // Range(0, 31) covers levels 0 to 30, and each gets the time number + 1000.
            Enumerable.Range(0, 31).ToList().ForEach(number => PrefsManager.SetLevelBestTimeMillis(number, number + 1000));
            Assert.All(Enumerable.Range(0, 31), number => Assert.Equal(number + 1000, PrefsManager.GetLevelBestTimeMillis(number)));
            // Assert.Same shows that -1 and 31, both outside 0 to 30, give the very array used for
            // level 0.
            Assert.Same(LevelKeys.GetKey(0), LevelKeys.GetKey(-1));
            Assert.Same(LevelKeys.GetIV(0), LevelKeys.GetIV(31));
        }

        [Fact]
        public void GeneratorPrintsPairsInTheTablesForm()
        {
            LevelKeys.GenerateAndPrintNewValues(2);
            var lines = Log.Split('\n').Where(line => line.Contains(".Add(")).ToArray();
            // Two generated pairs print four Add lines; each has eight numbers of at most three
            // digits.
            Assert.Equal(4, lines.Length);
            Assert.All(lines, line => Assert.Matches(@"^(Keys|IV)\.Add\(new byte\[\] \{(\d{1,3}, ){7}\d{1,3}\}\);$", line.Trim()));
        }

        [Fact]
        public void HelpersFormatTimesParseNamesAndFindScenes()
        {
            // 61500 ms is 1 min 1.5 s, shown as minutes, seconds and hundredths: 01:01:50. The int
            // and long overloads agree.
            Assert.Equal("01:01:50", 61500.ToFormattedTime());
            Assert.Equal("01:01:50", 61500L.ToFormattedTime());
            // Parsing ignores case, and an unknown name throws ArgumentException.
            Assert.Equal(R.String.GoToLevels, EnumHelper.ParseEnum<R.String>("gotolevels"));
            Assert.Throws<ArgumentException>(() => EnumHelper.ParseEnum<R.String>("Unknown"));
            var sum = 0;
            new[] { 1, 2, 3 }.ForEach(value => sum += value);
            Assert.Equal(6, sum);
            // Level30 is in the build and Level31 is not; Base is not counted as included either.
            Assert.True(SceneUtils.IsIncludedInBuild("Level30"));
            Assert.False(SceneUtils.IsIncludedInBuild("Level31"));
            Assert.False(SceneUtils.IsIncludedInBuild("Base"));
        }
    }
}

/*
 * Level 18 plugin whose two rotator groups spin only during play. Two trigger lines, reported
 * through the public handlers, switch a group between full speed and a one-second slowdown. The
 * outer group eases down to 0 and the inner group eases down to NormalSpeed.
 */
using System.Collections;
using System.Collections.Generic;
using Main;
using ResourceIndexer.Generated;
using UnityEngine;

namespace Move
{
    public class Level18Plugin : LevelPlugin
    {
        [SerializeField]
        private LevelInfoDialog levelInfoDialog = null;

        [SerializeField]
        private List<LocalRotater> outerRotaters = null;
        [SerializeField]
        private List<LocalRotater> innerRotaters = null;

        private const float SlowDownTimeSecs = 1f;

        private const float MaxSpeed = 1500f;
        private const float NormalSpeed = 200f;

        private bool isLeftLineTriggered = false;
        /// <summary>
        /// The two flags start out of step. The first left trigger therefore slows the outer group
        /// to 0, while the first right trigger sets the inner group to MaxSpeed.
        /// </summary>
        private bool isRightLineTriggered = true;

        public override void ViewControllerAwake()
        {
            base.ViewControllerAwake();

            Level.OnLevelStart += () => ToggleRotaters(true);
            Level.OnWin += () => ToggleRotaters(false);
            Level.OnGameOver += () => ToggleRotaters(false);
        }

        public override void ViewControllerStart()
        {
            base.ViewControllerStart();

            levelInfoDialog.ShowIfNotYetShown(Level.LevelNumber, R.String.MESSAGE_18);
        }

        /// <summary>
        /// Each call flips the flag, so alternate crossings switch between the slowdown and full
        /// speed.
        /// </summary>
        public void OnLeftBLueLineTriggered()
        {
            isLeftLineTriggered = !isLeftLineTriggered;

            if (isLeftLineTriggered)
            {
                StartCoroutine(SlowDownRotaters(outerRotaters, 0));
            }
            else
            {
                outerRotaters.ForEach(rotater => rotater.Speed = MaxSpeed);
            }
        }

        public void OnRightBLueLineTriggered()
        {
            isRightLineTriggered = !isRightLineTriggered;

            if (isRightLineTriggered)
            {
                StartCoroutine(SlowDownRotaters(innerRotaters, NormalSpeed));
            }
            else
            {
                innerRotaters.ForEach(rotater => rotater.Speed = MaxSpeed);
            }
        }

        private void ToggleRotaters(bool isEnabled)
        {
            if (!isEnabled)
            {
                // Stops any slowdown still running, so it cannot keep changing speeds after the
                // level ends.
                StopAllCoroutines();
            }

            outerRotaters.ForEach(rotater => rotater.enabled = isEnabled);
            innerRotaters.ForEach(rotater => rotater.enabled = isEnabled);
        }

        private IEnumerator SlowDownRotaters(List<LocalRotater> localRotaters, float toSpeedValue)
        {
            float startTime = Time.time;
            float endTime = startTime + SlowDownTimeSecs;

            while (Time.time < endTime)
            {
                // For example, halfway through the 1 s slowdown toward NormalSpeed the speed is
                // 1500 + (200 - 1500) * 0.5 = 850. Toward 0 it would be 750.
                float relativeProgress = Mathf.InverseLerp(startTime, endTime, Time.time);

                localRotaters.ForEach(rotater => rotater.Speed = Mathf.Lerp(MaxSpeed, toSpeedValue, relativeProgress));

                yield return new WaitForEndOfFrame();
            }

            // Sets the exact target, because the last frame of the loop stops short of progress 1.
            localRotaters.ForEach(rotater => rotater.Speed = toSpeedValue);
        }
    }
}

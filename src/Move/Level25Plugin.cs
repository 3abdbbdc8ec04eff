/*
 * Level 25 plugin that starts the star translaters and their rotators when play begins. It
 * releases the rigidbodies in two waves half a second apart and stops the stars again on either
 * outcome.
 */
using System.Collections;
using System.Collections.Generic;
using Main;
using ResourceIndexer.Generated;
using UnityEngine;

namespace Move
{
    public class Level25Plugin : LevelPlugin
    {
        [SerializeField]
        private List<Rigidbody2D> rigidbodies = null;
        [SerializeField]
        private List<Translater> stars = null;

        public override void ViewControllerAwake()
        {
            base.ViewControllerAwake();

            Level.OnLevelStart += () => StartCoroutine(StartAllAnimationsWithDelay());
            Level.OnWin += StopAllAnimations;
            Level.OnGameOver += StopAllAnimations;
        }

        private IEnumerator StartAllAnimationsWithDelay()
        {
            ToggleStarAnimations(true);

            // The first pass skips even positions, so bodies 1, 3, 5 and so on turn dynamic at
            // once.
            bool isSkipped = false;
            foreach (Rigidbody2D rb in rigidbodies)
            {
                isSkipped = !isSkipped;

                if (isSkipped)
                {
                    continue;
                }

                rb.bodyType = RigidbodyType2D.Dynamic;
            }

            yield return new WaitForSeconds(0.5f);

            // Starting with true makes the second pass release bodies 0, 2, 4 and so on after 0.5
            // s.
            isSkipped = true;
            foreach (Rigidbody2D rb in rigidbodies)
            {
                isSkipped = !isSkipped;

                if (isSkipped)
                {
                    continue;
                }

                rb.bodyType = RigidbodyType2D.Dynamic;
            }
        }

        private void StopAllAnimations()
        {
            // Cancels a pending second wave if the level ends within the half second.
            StopAllCoroutines();

            ToggleStarAnimations(false);
        }

        private void ToggleStarAnimations(bool isEnabled)
        {
            stars.ForEach(star =>
            {
                star.GetComponent<LocalRotater>().enabled = isEnabled;

                if (isEnabled)
                {
                    star.StartAnimation();
                }
                else
                {
                    star.StopAnimation();
                }
            });
        }
    }
}

/*
 * Ball variant whose size keeps changing during play. After the appear animation, one coroutine
 * grows it each physics step while it is moving, and another shrinks it back toward its initial
 * size while it is still. The shared isMoving flag, set from each movement report, decides which
 * of the two acts. A win or a game over clears the flag and stops both coroutines.
 */
using System.Collections;
using UnityEngine;

namespace Move
{
    public class SizeChangingMovingBall : MovingBall
    {
        [SerializeField]
        private float growFactor = 10f;
        [SerializeField]
        private float decreaseFactor = 100f;

        private bool isMoving = false;

        private Coroutine growCoroutine = null;
        private Coroutine decreaseCoroutine = null;

        protected override void Start()
        {
            base.Start();

            Level.OnWin += StopSizeProcessing;
            Level.OnGameOver += StopSizeProcessing;
        }

        protected override IEnumerator OnBallAppear()
        {
            // The size coroutines start only once the appear growth has finished.
            yield return base.OnBallAppear();

            growCoroutine = StartCoroutine(GrowInSizeIfMoving());
            decreaseCoroutine = StartCoroutine(DecreaseInSizeIfNotMoving());
        }

        protected override void OnBallMovement(float velocity)
        {
            base.OnBallMovement(velocity);

            // Anything faster than 0.0005 counts as moving, but only while the level is in
            // progress.
            isMoving = (Level.State == Level.LevelState.InProgress && velocity > 0.0005f);
        }

        private void StopSizeProcessing()
        {
            isMoving = false;

            if (growCoroutine != null)
            {
                StopCoroutine(growCoroutine);
            }
            if (decreaseCoroutine != null)
            {
                StopCoroutine(decreaseCoroutine);
            }
        }

        private IEnumerator GrowInSizeIfMoving()
        {
            // With the default factor of 10, the ball grows by a tenth of its initial size per
            // physics step.
            float growDelta = InitialScale.x / growFactor;

            while (isMoving)
            {
                Vector3 newScale = SpriteRenderer.transform.localScale;
                newScale.x += growDelta;
                newScale.y += growDelta;
                SpriteRenderer.transform.localScale = newScale;

                yield return new WaitForFixedUpdate();
            }

            // Waits one frame and then restarts itself, so the loop keeps checking for movement
            // for as long as it runs.
            yield return null;
            yield return GrowInSizeIfMoving();
        }
        
        private IEnumerator DecreaseInSizeIfNotMoving()
        {
            // With the default factor of 100, the shrinking step is a hundredth of the initial
            // size, ten times slower than the growth.
            float decreaseDelta = InitialScale.x / decreaseFactor;

            // Shrinking stops at the initial size and never goes below it.
            while (!isMoving && SpriteRenderer.transform.localScale.x > InitialScale.x)
            {
                Vector3 newScale = SpriteRenderer.transform.localScale;
                newScale.x -= decreaseDelta;
                newScale.y -= decreaseDelta;
                SpriteRenderer.transform.localScale = newScale;

                yield return new WaitForFixedUpdate();
            }

            yield return null;
            yield return DecreaseInSizeIfNotMoving();
        }
    }
}

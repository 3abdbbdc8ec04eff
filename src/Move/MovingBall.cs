/*
 * Player ball that follows the finger during play, keeping the offset between the touch and the
 * spawn point. On level start it computes that offset and grows from zero scale. Each physics step
 * it measures how far it moved and reports that to the level, which can end the game for moving
 * too fast. A win or a game over shrinks it back to zero.
 */
using System.Collections;
using UnityEngine;

namespace Move
{
    public class MovingBall : MonoBehaviour
    {
        [SerializeField]
        protected Level Level = null;

        protected SpriteRenderer SpriteRenderer = null;
        protected Vector2 InitialPosition = Vector2.zero;
        protected Vector2 InitialScale = Vector2.zero;
        protected Vector2 Offset = Vector2.zero;
        private Vector3 previousPosition;
        /// <summary>
        /// Squared distance per physics step that counts as a velocity of 1.
        /// </summary>
        [SerializeField]
        private float minimumExtent = 0.16f;

        protected virtual void Awake()
        {
            InitialScale = transform.localScale;
            InitialPosition = previousPosition = transform.position;
            SpriteRenderer = GetComponent<SpriteRenderer>();
            ResetState();
        }

        protected virtual void Start()
        {
            Level.OnLevelStart += delegate
            {
                Vector2 position = InputHelper.ScreenToWorldTouchPosition;

                // Both branches give Offset = InitialPosition - touch. For example, with a spawn x
                // of 1, a touch at 3 gives -2 and a touch at -3 gives 4, and either way the ball
                // stays at x = 1.
                float positiveOffsetX = -1f * (Mathf.Abs(position.x) - InitialPosition.x);
                float positiveOffsetY = -1f * (Mathf.Abs(position.y) - InitialPosition.y);
                float offsetX = position.x < 0 ? Mathf.Abs(position.x) + InitialPosition.x : positiveOffsetX;
                float offsetY = position.y < 0 ? Mathf.Abs(position.y) + InitialPosition.y : positiveOffsetY;

                Offset = new Vector2(offsetX, offsetY);

                StartCoroutine(OnBallAppear());
            };
            Level.OnWin += ResetState;
            Level.OnGameOver += ResetState;
        }

        private void FixedUpdate()
        {
            if (Level.State == Level.LevelState.GameOver)
            {
                return;
            }

            // For example, a move of 0.2 units gives 0.04 / 0.16 = 0.25. A move of 0.4 gives 1,
            // which reaches the level's 0.99 game-over limit.
            Vector3 currentMovement = transform.position - previousPosition;
            float sqrMagnitude = currentMovement.sqrMagnitude;

            if (InputHelper.IsTochedInProgress)
            {
                float velocity = sqrMagnitude / minimumExtent;

                OnBallMovement(velocity);

                if (sqrMagnitude > minimumExtent)
                {
                    Debug.Log("Moved more than: " + sqrMagnitude);
                }
            }

            // Always updated, so the next step measures only that step's motion.
            previousPosition = transform.position;
        }

        private void Update()
        {
            if (Level.State != Level.LevelState.InProgress)
            {
                return;
            }

            if (!InputHelper.IsTochedInProgress)
            {
                return;
            }

            Vector2 position = InputHelper.ScreenToWorldTouchPosition;

            transform.position = new Vector2(position.x + Offset.x, position.y + Offset.y);
        }

        protected virtual IEnumerator OnBallAppear()
        {
            // Grows by a tenth of the full size per physics step, so a ball at zero scale reaches
            // full size in about ten steps.
            float growDelta = InitialScale.x / 10f;

            while (SpriteRenderer.transform.localScale.x < InitialScale.x)
            {
                Vector3 newScale = SpriteRenderer.transform.localScale;
                newScale.x += growDelta;
                newScale.y += growDelta;
                SpriteRenderer.transform.localScale = newScale;

                yield return new WaitForFixedUpdate();
            }
        }

        /// <summary>
        /// Zero scale hides the ball until the next OnBallAppear.
        /// </summary>
        protected virtual void ResetState()
        {
            SpriteRenderer.transform.localScale = Vector3.zero;
        }

        protected virtual void OnCollisionEnter2D(Collision2D other)
        {
            Level.ProcessCollide(other);
        }

        protected virtual void OnBallMovement(float velocity)
        {
            Level.ProcessBallMovement(velocity);
        }
    }
}

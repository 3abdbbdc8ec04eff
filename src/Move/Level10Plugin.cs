/*
 * Level 10 plugin that shows the level's info dialog once and keeps the moving obstacles frozen
 * until play starts. On start it enables the rotators, makes the rigidbodies dynamic and restarts
 * the start animation. On either outcome it freezes them all again.
 */
using System.Collections.Generic;
using Main;
using ResourceIndexer.Generated;
using UnityEngine;

namespace Move
{
    public class Level10Plugin : LevelPlugin
    {
        [SerializeField]
        private LevelInfoDialog levelInfoDialog = null;
        [SerializeField]
        private List<LocalRotater> rotaters = null;
        [SerializeField]
        private List<Rigidbody2D> rigidbodies = null;
        [SerializeField]
        private Animation startAnimation = null;

        public override void ViewControllerStart()
        {
            base.ViewControllerStart();
            
			levelInfoDialog.ShowIfNotYetShown(Level.LevelNumber, R.String.MESSAGE_10);

            // Stop comes before Play so that the animation restarts from its beginning.
            Level.OnLevelStart += () =>
            {
                foreach (LocalRotater rotater in rotaters)
                {
                    rotater.enabled = true;
                }

                foreach (Rigidbody2D rb in rigidbodies)
                {
                    rb.bodyType = RigidbodyType2D.Dynamic;
                }

                startAnimation.Stop();
                startAnimation.enabled = true;
                startAnimation.Play();
            };
            Level.OnWin += StopAllAnimations;
            Level.OnGameOver += StopAllAnimations;
        }

        private void StopAllAnimations()
        {
            foreach (LocalRotater rotater in rotaters)
            {
                rotater.enabled = false;
            }

            foreach (Rigidbody2D rb in rigidbodies)
            {
                // Static bodies stop moving and no longer react to forces.
                rb.bodyType = RigidbodyType2D.Static;
            }

            startAnimation.Stop();
            // Also disables the rotator on the animation's own object, which the lists may not
            // include.
            startAnimation.GetComponent<LocalRotater>().enabled = false;
        }
    }
}

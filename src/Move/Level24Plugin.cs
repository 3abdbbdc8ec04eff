/*
 * Level 24 plugin that switches two kinds of rotators together. Local rotators are enabled or
 * disabled, and the other rotators are started or stopped, when play begins or ends.
 */
using System.Collections.Generic;
using Main;
using UnityEngine;

namespace Move
{
    public class Level24Plugin : LevelPlugin
    {
        [SerializeField]
        private List<LocalRotater> localRotaters = null;
        [SerializeField]
        private List<Rotater> rotaters = null;

        public override void ViewControllerAwake()
        {
            base.ViewControllerAwake();

            Level.OnLevelStart += () => ToggleRotatersState(true);
            Level.OnWin += () => ToggleRotatersState(false);
            Level.OnGameOver += () => ToggleRotatersState(false);
        }

        private void ToggleRotatersState(bool isEnabled)
        {
            localRotaters.ForEach(rotater => rotater.enabled = isEnabled);
            // These rotators are driven through their start and stop calls rather than through the
            // enabled flag.
            rotaters.ForEach(rotater =>
            {
                if (isEnabled)
                {
                    rotater.StartAnimation();
                }
                else
                {
                    rotater.StopAnimation();
                }
            });
        }
    }
}

/*
 * Enables the listed local rotators when play begins and disables them on a win or a game over,
 * subscribing when the view starts.
 */
using System.Collections.Generic;
using Main;
using UnityEngine;

namespace Move
{
	public class Level4Plugin : LevelPlugin
	{
		[SerializeField]
        private List<LocalRotater> localRotaters = null;

        public override void ViewControllerStart()
        {
            base.ViewControllerStart();
        
			Level.OnLevelStart += () => localRotaters.ForEach(rotater => rotater.enabled = true);
			Level.OnWin += () => localRotaters.ForEach(rotater => rotater.enabled = false);
			Level.OnGameOver += () => localRotaters.ForEach(rotater => rotater.enabled = false);
        }
    }
}

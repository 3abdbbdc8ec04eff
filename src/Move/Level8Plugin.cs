/*
 * Ties a set of local rotaters to the level's state: they are switched on when the level starts
 * and switched off on a win or a game over.
 */
using System.Collections.Generic;
using UnityEngine;

using Main;

namespace Move
{
	public class Level8Plugin : LevelPlugin
	{
		[SerializeField]
		List<LocalRotater> rotaters;

		public override void ViewControllerStart()
		{
			base.ViewControllerStart();

			// The handlers are attached each time this hook runs, and none are detached here.
			Level.OnLevelStart += () =>
			{
				rotaters.ForEach(rotater => rotater.enabled = true);
			};
			
			Level.OnWin += () =>
			{
				rotaters.ForEach(rotater => rotater.enabled = false);
			};
			
			Level.OnGameOver += () =>
			{
				rotaters.ForEach(rotater => rotater.enabled = false);
			};
		}
	}
}

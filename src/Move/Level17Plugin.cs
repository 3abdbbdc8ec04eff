/*
 * Starts every listed translater when play begins and stops each of them on a win or a game over.
 */
using System.Collections.Generic;
using Main;
using UnityEngine;

namespace Move
{
    public class Level17Plugin : LevelPlugin
    {
        [SerializeField]
        private List<Translater> translaters = null;

        public override void ViewControllerAwake()
        {
            base.ViewControllerAwake();

            Level.OnLevelStart += () => translaters.ForEach(translater => translater.StartAnimation());
            Level.OnWin += () => translaters.ForEach(translater => translater.StopAnimation());
            Level.OnGameOver += () => translaters.ForEach(translater => translater.StopAnimation());
        }
    }
}

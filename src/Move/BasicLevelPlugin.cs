/*
 * Forwards the level's lifecycle events to UnityEvents set in the inspector and, once the view
 * starts, may show a one-time info dialog for the level. A win fires the end event and then the
 * win event. A game over fires the end event and then the fail event, so listeners on the end
 * event run for both outcomes.
 */
using System;
using Main;
using ResourceIndexer.Generated;
using UnityEngine;
using UnityEngine.Events;

namespace Move
{
    public class BasicLevelPlugin : LevelPlugin
    {
        [SerializeField]
        private UnityEvent onLevelLoading = null;
        [SerializeField]
        private UnityEvent onLevelStart = null;
        [SerializeField]
        private UnityEvent onLevelEnd = null;
        [SerializeField]
        private UnityEvent onLevelWin = null;
        [SerializeField]
        private UnityEvent onLevelFail = null;

        [SerializeField]
        private LevelInfoDialog levelInfoDialog = null;

        [SerializeField]
        private string messageStringIdentifier = null;

        public override void ViewControllerAwake()
        {
            base.ViewControllerAwake();
            
            Level.OnLevelLoading += onLevelLoading.Invoke;
            Level.OnLevelStart += onLevelStart.Invoke;
            Level.OnWin += () => { onLevelEnd?.Invoke(); onLevelWin?.Invoke(); };
            Level.OnGameOver += () => { onLevelEnd.Invoke(); onLevelFail.Invoke(); };
        }
        public override void ViewControllerStart()
        {
            base.ViewControllerStart();

            // Without a dialog assigned, the message string is never parsed, so it may be left
            // empty.
            if (levelInfoDialog == null)
            {
                return;
            }

            // The inspector string must match an R.String member name, because it is parsed into
            // that enum.
            R.String levelMessage = EnumHelper.ParseEnum<R.String>(messageStringIdentifier);

            levelInfoDialog.ShowIfNotYetShown(Level.LevelNumber, levelMessage);
        }
    }
}

/*
 * Fills one entry of the level list with its number and a status line, and makes the entry
 * clickable only when that level is open. It reads best times and played flags from PrefsManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Move;

using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;

namespace Main
{
    public class LevelItem : MonoBehaviour
    {
        [SerializeField]
        Text levelNumberText;
        [SerializeField]
        Text levelTimeText;

        public void Bind(int levelNumber, Action<int> selectAction)
        {
            var levelTime = PrefsManager.GetLevelBestTimeMillis(levelNumber);
            
            var isPreviousLevelPassed = PrefsManager.HasLevelBestTimeMillis(levelNumber - 1);
            var isLevelPlayed = PrefsManager.IsLevelPlayed(levelNumber);
            
            levelNumberText.text = levelNumber.ToString();
            // A negative time is the -1 that PrefsManager returns when no best time is stored. For
            // example, if level 3 has no time but level 2 has one, level 3 shows ReadyToPlay;
            // otherwise it shows InProgress if played, else NotAvailable.
            levelTimeText.text = levelTime < 0 ? 
                Resources.GetString(isPreviousLevelPassed ? R.String.ReadyToPlay : 
                isLevelPlayed ? R.String.InProgress : R.String.NotAvailable) 
                : levelTime.ToFormattedTime();
            
            var button = GetComponent<Button>();
            // Listeners are cleared first so rebinding an entry does not stack handlers, and a
            // locked level returns before any listener is added, which leaves it unclickable.
            button.onClick.RemoveAllListeners();

            if (levelTime < 0 && !isPreviousLevelPassed && !isLevelPlayed)
            {
                return;
            }

            button.onClick.AddListener(() => selectAction(levelNumber));
        }
    }
}

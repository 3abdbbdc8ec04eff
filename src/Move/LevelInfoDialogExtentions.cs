/*
 * Shows a level's info message through the dialog only the first time for that level number, and
 * records the shown flag in prefs right after showing it.
 */
using System;
using UnityEngine;

using Move;

using ResourceIndexer;
using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;

namespace Move
{
	public static class LevelInfoDialogExtentions
	{
		public static void ShowIfNotYetShown(this LevelInfoDialog levelInfoDialog, int levelNumber, R.String messageString)
		{
			if (PrefsManager.HasShownLevelInfo(levelNumber))
			{
				return;
			}
			
			levelInfoDialog.Show(Resources.GetString(messageString));
			PrefsManager.SetLevelInfoShown(levelNumber);
		}
	}
}

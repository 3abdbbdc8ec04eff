/*
 * When its level wakes up, shows that level's info message once, then records it so later visits
 * skip the dialog.
 */
using System;
using UnityEngine;

using Main;
using UniViewController;
using ResourceIndexer;

using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;
using UnityEngine.SceneManagement;

namespace Move
{
	public class Level5Plugin : LevelPlugin
	{
		[SerializeField]
		LevelInfoDialog levelInfoDialog;

		public override void ViewControllerAwake()
		{
			// Relies on HostViewController already being set, because Level.LevelNumber is read
			// through it.
			base.ViewControllerAwake();
			
			if (PrefsManager.HasShownLevelInfo(Level.LevelNumber))
			{
				return;
			}
			
			levelInfoDialog.Show(Resources.GetString(R.String.Level5Info));
			PrefsManager.SetLevelInfoShown(Level.LevelNumber);
		}
	}
}

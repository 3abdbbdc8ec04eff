/*
 * Main menu controller. On start it sets up and activates the Play Games platform and begins an
 * authentication whose result is only logged. Its button handlers push the level list or settings,
 * or open the leaderboard UI, signing in first when needed.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

using Move;

using ResourceIndexer;
using UniViewController;
using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;

namespace Move
{
	public class MainViewController : BaseViewController
	{
		public new static ViewControllerInfo BuildInfo()
		{
			return new ViewControllerInfo("Main");
		}

		[SerializeField]
		LevelInfoDialog levelInfoDialog;

		protected override void Start()
		{
			base.Start();
			
			InitPlayGamesPlatform();
		}

		public void OnMainButtonClick()
		{
			NavigationController.Push(Main.LevelsViewController.BuildInfo());
		}

		public void OnSettingsButtonClick()
		{
			NavigationController.Push(SettingsViewController.BuildInfo());
		}

		public void OnLeaderBoardsButtonClick()
		{
			// When not yet signed in, it authenticates first, then shows the leaderboard on
			// success or a localized sign-in prompt in the dialog on failure.
			if (PlayGamesPlatform.Instance.localUser.authenticated)
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI();
			}
			else
			{
				PlayGamesPlatform.Instance.Authenticate(isLoggedIn =>
				{
					if (isLoggedIn)
					{
						PlayGamesPlatform.Instance.ShowLeaderboardUI();
					}
					else
					{
						levelInfoDialog.Show(Resources.GetString(R.String.LoginToTestYourSkillInOtherPlayers));
					}

				}, false);
			}
		}

		static void InitPlayGamesPlatform()
		{
			var config =
				new PlayGamesClientConfiguration.Builder()
					.Build();
			// The instance is configured before Activate, and authentication is started only after
			// both steps.
			PlayGamesPlatform.InitializeInstance(config);
			// Activate the Google Play Games platform
			PlayGamesPlatform.Activate();

			PlayGamesPlatform.Instance.Authenticate(isLoggedIn =>
			{
				Debug.Log(string.Format("Authenticated: {0}", isLoggedIn));
				
			}, false);
		}
	}
}
